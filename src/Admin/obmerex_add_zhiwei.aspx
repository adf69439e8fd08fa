<%@ Page Language="C#" Inherits="obmerex_add_zhiwei" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>添加职位</title><script src="/js/site.js"></script></head>
<body>
<h2>添加职位</h2>
<p><a href="/Default.aspx">返回首页</a></p>
<p>所在部门 <select id="bumenbianhao"><%=sel_bumen %></select> 职位名称 <input id="zhiweiming" /> <button id="tianjia" onclick="tianjia()">添加</button></p>
<script>
function tianjia() { ajax("/obmerex_zhiweitianjia.aspx", { bumenbianhao: $("bumenbianhao").value, zhiweiming: $("zhiweiming").value }, show); }
</script>
<p id="jieguo"></p>
</body>
</html>
