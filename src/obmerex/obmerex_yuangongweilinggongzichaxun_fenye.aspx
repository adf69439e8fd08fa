<%@ Page Language="C#" Inherits="obmerex_yuangongweilinggongzichaxun_fenye" %>
<table border="1"><thead class="biaotou"></thead><tbody><%=yuangongweilinggongzi %></tbody></table>
<p>共<%=tiaoshu %>条 共<%=jiye %>页 <%=yeshu %></p>
