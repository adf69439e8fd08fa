<%@ Page Language="C#" Inherits="obmerex_del_quanxian" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>删除职位权限</title><script src="/js/site.js"></script></head>
<body>
<h2>删除职位权限</h2>
<p><a href="/Default.aspx">返回首页</a></p>
<p>职位 <select id="zhiweiming"><%=del_zhiweiming %></select> <button id="shanchu" onclick="shanchu()">删除</button></p>
<script>
function shanchu() { ajax("/obmerex_quanxianshanchu.aspx", { zhiweiming: $("zhiweiming").value }, show); }
</script>
<p id="jieguo"></p>
</body>
</html>
