<%@ Page Language="C#" Inherits="obmerex_upd_zhigongxinxi" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>修改职工信息</title><script src="/js/site.js"></script></head>
<body>
<h2>修改职工信息</h2>
<p><a href="/Default.aspx">返回首页</a></p>
<p>职工号 <select id="zhigonghao"><%=sel_zhigongbianhao %></select> 姓名 <input id="xingming" /> 性别 <select id="xingbie"><option>男</option><option>女</option></select> 年龄 <input id="nianling" /></p>
<p>所在部门 <select id="suozaibumenbianhao" onchange="xuanbumen()"><%=sel_bumen %></select> 所属职务 <select id="suoshuzhiwubianhao"></select> <button id="xiugai" onclick="xiugai()">修改</button></p>
<script>
function xuanbumen() { load("suoshuzhiwubianhao", "/obmerex/upd_suoshuzhiwu_xiala.aspx?suoshubumenbianhao=" + $("suozaibumenbianhao").value); }
function xiugai() {
    ajax("/obmerex_Root/obmerex_zhigongxinxishanchu.aspx", { zhigonghao: $("zhigonghao").value, xingming: $("xingming").value, xingbie: $("xingbie").value,
        nianling: $("nianling").value, suozaibumenbianhao: $("suozaibumenbianhao").value, suoshuzhiwubianhao: $("suoshuzhiwubianhao").value }, show);
}
</script>
<p id="jieguo"></p>
</body>
</html>
