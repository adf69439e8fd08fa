<%@ Page Language="C#" Inherits="obmerex_zongjinglishenhe" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>总经理审核</title><script src="/js/site.js"></script></head>
<body>
<h2>总经理审核</h2>
<p><a href="/Default.aspx">返回首页</a></p>
<table border="1"><thead class="biaotou"></thead><tbody><%=zongjinglishenhebiao %></tbody></table>
<p>编号 <select id="bianhao"><%=zongjinglishenhebianhao %></select> <button id="shenhe" onclick="shenhe()">审核</button></p>
<script>
function shenhe() { ajax("/obmerex_Root/obmerex_zongjinglishenhe_ajax.aspx", { shenhe: "已审核", bianhao: $("bianhao").value }, show); }
</script>
<p id="jieguo"></p>
</body>
</html>
