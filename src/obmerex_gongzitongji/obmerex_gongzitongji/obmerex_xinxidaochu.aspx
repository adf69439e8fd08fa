<%@ Page Language="C#" Inherits="obmerex_xinxidaochu" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>导出未领工资</title><script src="/js/site.js"></script></head>
<body>
<h2>导出未领工资</h2>
<p><a href="/Default.aspx">返回首页</a></p>
<form id="form1" runat="server">
<asp:Button ID="weiling" runat="server" Text="导出员工未领工资表" OnClick="weiling_Click" />
</form>
<p id="jieguo"></p>
</body>
</html>
