<%@ Page Language="C#" Inherits="obmerex_del_zhiwei" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>删除职位</title><script src="/js/site.js"></script></head>
<body>
<h2>删除职位</h2>
<p><a href="/Default.aspx">返回首页</a></p>
<p>所在部门 <select id="bumenbianhao" onchange="xuanbumen()"><option value="">请选择</option><%=sel_bumen %></select>
职位 <select id="zhiweibianhao"></select> <button id="shanchu" onclick="shanchu()">删除</button></p>
<script>
function xuanbumen() { load("zhiweibianhao", "/obmerex_Root/obmerex_del_zhiwei_zhiweiming.aspx?bumenbianhao=" + $("bumenbianhao").value); }
function shanchu() { ajax("/obmerex_Root/obmerex_zhiweishanchu.aspx", { bumenbianhao: $("bumenbianhao").value, zhiweibianhao: $("zhiweibianhao").value }, show); }
</script>
<p id="jieguo"></p>
</body>
</html>
