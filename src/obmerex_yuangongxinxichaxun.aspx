<%@ Page Language="C#" Inherits="obmerex_yuangongxinxichaxun" %>
<table border="1"><thead><tr><th>编号</th><th>职工号</th><th>姓名</th><th>性别</th><th>年龄</th><th>部门</th><th>职位</th></tr></thead><tbody><%=yuangongxinxi %></tbody></table>
<p>共<%=tiaoshu %>条 共<%=jiye %>页 <%=yeshu %></p>
