<%@ Page Language="C#" Inherits="obmerex_add_quanxian" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>设置职位权限</title><script src="/js/site.js"></script></head>
<body>
<h2>设置职位权限</h2>
<p><a href="/Default.aspx">返回首页</a></p>
<p>职位 <select id="zhiweiming"><%=zhiweiming %></select> 权限等级 <select id="dengji"><option value="1">1 人事员</option><option value="2">2 部门经理</option><option value="3">3 总经理</option><option value="4">4 职员</option></select>
<button id="tianjia" onclick="tianjia()">设置</button></p>
<script>
function tianjia() { ajax("/obmerex_Root/obmerex_quanxiantianjia.aspx", { zhiweiming: $("zhiweiming").value, dengji: $("dengji").value }, show); }
</script>
<p id="jieguo"></p>
</body>
</html>
