<%@ Page Language="C#" Inherits="obmerex_add_jierijiangjin" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>节日奖金</title><script src="/js/site.js"></script></head>
<body>
<h2>节日奖金</h2>
<p><a href="/Default.aspx">返回首页</a></p>
<p>节日 <input id="jieriming" /> 奖金数 <input id="jiangjinshu" /> <button id="tianjia" onclick="tianjia()">添加</button></p>
<p>节日奖金总计：<span id="zongji"></span></p>
<script>
function tongji() { ajax("/obmerex_Root/obmerex_jierijiangjintongji.aspx", {}, function (t) { $("zongji").textContent = t; }); }
function tianjia() { ajax("/Admin/obmerex_jierijiangjinajax.aspx", { jieriming: $("jieriming").value, jiangjinshu: $("jiangjinshu").value }, function (t) { show(t); tongji(); }); }
tongji();
</script>
<p id="jieguo"></p>
</body>
</html>
