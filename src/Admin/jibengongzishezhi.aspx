<%@ Page Language="C#" Inherits="obmerex_jibengongzishezhi" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>基本工资设置</title><script src="/js/site.js"></script></head>
<body>
<h2>基本工资设置</h2>
<p><a href="/Default.aspx">返回首页</a></p>
<ul id="shuchu"><%=shuchu %></ul>
<p style="clear:both"><button id="shezhi" onclick="shezhi()">设置</button></p>
<script>
function shezhi() {
    var data = {};
    for (var i = 0; $("txt" + i); i++) data["jibengongzi" + i] = $("txt" + i).value;
    ajax("/Admin/obmerex_jibengongzishezhiajax.aspx", data, show);
}
</script>
<p id="jieguo"></p>
</body>
</html>
