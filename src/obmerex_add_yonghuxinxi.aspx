<%@ Page Language="C#" Inherits="obmerex_add_yonghuxinxi" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>添加职工</title><script src="/js/site.js"></script></head>
<body>
<h2>添加职工</h2>
<p><a href="/Default.aspx">返回首页</a></p>
<p>职工号 <input id="zhigonghao" /> 姓名 <input id="xingming" /> 性别 <select id="xingbie"><option>男</option><option>女</option></select> 年龄 <input id="nianling" /></p>
<p>所在部门 <select id="suozaibumen" onchange="xuanbumen()"><%=sel_bumen %></select> 所属职务 <select id="suoshuzhiwu"></select> <button id="tianjia" onclick="tianjia()">添加</button></p>
<script>
function xuanbumen() { load("suoshuzhiwu", "/obmerex_Root/obmerex_suoshuzhiwu_xiala.aspx?suoshubumenbianhao=" + $("suozaibumen").value); }
function tianjia() {
    ajax("/obmerex_zhigongxinxitianjia.aspx", { zhigonghao: $("zhigonghao").value, xingming: $("xingming").value, xingbie: $("xingbie").value,
        nianling: $("nianling").value, suozaibumen: $("suozaibumen").value, suoshuzhiwu: $("suoshuzhiwu").value }, show);
}
</script>
<p id="jieguo"></p>
</body>
</html>
