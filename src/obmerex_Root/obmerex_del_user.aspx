<%@ Page Language="C#" Inherits="obmerex_del_user" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>删除账户</title><script src="/js/site.js"></script></head>
<body>
<h2>删除账户</h2>
<p><a href="/Default.aspx">返回首页</a></p>
<p>职工号 <select id="zhigonghao"><%=sel_user %></select> <button id="shanchu" onclick="shanchu()">删除</button></p>
<script>
function shanchu() { ajax("/obmerex_Root/obmerex_yonghushanchu.aspx", { zhigonghao: $("zhigonghao").value }, show); }
</script>
<p id="jieguo"></p>
</body>
</html>
