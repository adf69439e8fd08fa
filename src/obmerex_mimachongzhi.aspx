<%@ Page Language="C#" Inherits="obmerex_mimachongzhi" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>重置密码</title><script src="/js/site.js"></script></head>
<body>
<h2>重置密码</h2>
<p><a href="/Default.aspx">返回首页</a></p>
<p>职工号 <select id="zhigonghao"><%=chongzhi %></select> <button id="chongzhi" onclick="chongzhi()">重置为123456</button></p>
<script>
function chongzhi() { ajax("/Admin/obmerex_yuangongmimachongzhiajax.aspx", { zhigonghao: $("zhigonghao").value }, show); }
</script>
<p id="jieguo"></p>
</body>
</html>
