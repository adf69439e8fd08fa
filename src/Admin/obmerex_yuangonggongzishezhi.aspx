<%@ Page Language="C#" Inherits="obmerex_yuangonggongzishezhi" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>员工工资设置</title><script src="/js/site.js"></script></head>
<body>
<h2>员工工资设置</h2>
<p><a href="/Default.aspx">返回首页</a></p>
<p>职工号 <select id="zhigonghao"><%=shuchuzhigonghao %></select> 节日 <select id="jieri"><%=shuchujieri %></select></p>
<ul id="shuchu"><%=shuchu %></ul>
<p style="clear:both"><button id="shezhi" onclick="shezhi()">设置</button></p>
<script>
function shezhi() {
    var data = { zhigonghao: $("zhigonghao").value, jieri: $("jieri").value };
    for (var i = 0; $("txt" + i); i++) data["gongzi" + i] = $("txt" + i).value;
    ajax("/Admin/obmerex_yuangonggongzishezhiajax.aspx", data, show);
}
</script>
<p id="jieguo"></p>
</body>
</html>
