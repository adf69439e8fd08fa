<%@ Page Language="C#" Inherits="obmerex_yuangonglishigongzichaxun_fenye" %>
<table border="1"><thead class="biaotou"></thead><tbody><%=yuangonglishigongzi %></tbody></table>
<p>共<%=tiaoshu %>条 共<%=jiye %>页 <%=yeshu %></p>
