<%@ Page Language="C#" Inherits="obmerex_selall_yuangongxinxi" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>职工信息查询</title><script src="/js/site.js"></script></head>
<body>
<h2>职工信息查询</h2>
<p><a href="/Default.aspx">返回首页</a></p>
<div id="yuangongxinxi"></div>
<script>
function sel_yuangonginfo(n) { load("yuangongxinxi", "/obmerex_yuangongxinxichaxun.aspx?yeshu=" + n); }
sel_yuangonginfo(1);
</script>
<p id="jieguo"></p>
</body>
</html>
