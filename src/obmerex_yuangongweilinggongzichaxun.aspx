<%@ Page Language="C#" Inherits="obmerex_yuangongweilinggongzichaxun" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>未领工资查询</title><script src="/js/site.js"></script></head>
<body>
<h2>未领工资查询</h2>
<p><a href="/Default.aspx">返回首页</a></p>
<div id="weiling"><table border="1"><thead class="biaotou"></thead><tbody><%=yuangongweilinggongzi %></tbody></table>
<p>共<%=tiaoshu %>条 共<%=jiye %>页 <%=yeshu %></p></div>
<script>
function sel_weiling(n) { load("weiling", "/obmerex/obmerex_yuangongweilinggongzichaxun_fenye.aspx?yeshu=" + n); }
</script>
<p id="jieguo"></p>
</body>
</html>
