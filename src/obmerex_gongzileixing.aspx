<%@ Page Language="C#" Inherits="obmerex_gongzileixing" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>添加工资类型</title><script src="/js/site.js"></script></head>
<body>
<h2>添加工资类型</h2>
<p><a href="/Default.aspx">返回首页</a></p>
<p>工资类型 <input id="gongzileixing" /> <select id="zengjian"><option>增</option><option>减</option></select> <button id="tianjia" onclick="tianjia()">添加</button></p>
<script>
function tianjia() { ajax("/obmerex/add_gongzileixingajax.aspx", { gongzileixing: $("gongzileixing").value, zengjian: $("zengjian").value }, show); }
</script>
<p id="jieguo"></p>
</body>
</html>
