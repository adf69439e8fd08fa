<%@ Page Language="C#" Inherits="obmerex_add_bumen" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>添加部门</title><script src="/js/site.js"></script></head>
<body>
<h2>添加部门</h2>
<p><a href="/Default.aspx">返回首页</a></p>
<p>部门名称 <input id="bumen" /> <button id="tianjia" onclick="tianjia()">添加</button></p>
<script>
function tianjia() { ajax("/Admin/obmerex_bumentianjia.aspx", { bumen: $("bumen").value }, show); }
</script>
<p id="jieguo"></p>
</body>
</html>
