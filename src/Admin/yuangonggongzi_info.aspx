<%@ Page Language="C#" Inherits="yuangonggongzi_info" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>工资信息</title><script src="/js/site.js"></script></head>
<body>
<h2>工资信息</h2>
<p><a href="/Default.aspx">返回首页</a></p>
<h3>未领工资</h3>
<div id="weiling"></div>
<h3>已领工资</h3>
<div id="lishi"></div>
<script>
function sel_weiling(n) { load("weiling", "/obmerex/obmerex_yuangongweilinggongzichaxun_fenye.aspx?yeshu=" + n); }
function sel_lishigongzi(n) { load("lishi", "/obmerex/obmerex_yuangonglishigongzichaxun_fenye.aspx?yeshu=" + n); }
sel_weiling(1);
sel_lishigongzi(1);
</script>
<p id="jieguo"></p>
</body>
</html>
