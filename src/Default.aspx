<%@ Page Language="C#" Inherits="_Default" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>员工工资管理</title><script src="/js/site.js"></script></head>
<body>
<h1>员工工资管理</h1>
<p>职工总数：<span id="yuangongshu"><%=yuangongshu %></span></p>
<% if (user_info == null) { %>
<h3>登录</h3>
<p>职工号 <input id="zhigongbianhao" /> 密码 <input id="mima" type="password" /> <button id="denglu" onclick="denglu()">登录</button></p>
<h3>注册</h3>
<p>职工号 <input id="reg_zhigongbianhao" /> 密码 <input id="reg_mima" type="password" /> <button id="zhuce" onclick="zhuce()">注册</button></p>
<% } else { %>
<p id="user_info"><%=user_info %></p>
<p id="tishi"></p>
<h3>修改密码</h3>
<p>原密码 <input id="yuanmima" type="password" /> 新密码 <input id="xinmima" type="password" /> <button id="xiugai" onclick="xiugaimima()">修改</button></p>
<h3>菜单</h3>
<ul>
<li><a href="/obmerex_mimachongzhi.aspx">重置密码</a></li>
<li><a href="/obmerex_Root/obmerex_del_user.aspx">删除账户</a></li>
<li><a href="/obmerex_add_bumen.aspx">添加部门</a></li>
<li><a href="/Admin/obmerex_add_zhiwei.aspx">添加职位</a></li>
<li><a href="/Admin/obmerex_del_zhiwei.aspx">删除职位</a></li>
<li><a href="/obmerex_add_yonghuxinxi.aspx">添加职工</a></li>
<li><a href="/obmerex_Root/obmerex_upd_zhigongxinxi.aspx">修改职工信息</a></li>
<li><a href="/Admin/obmerex_selall_yuangongxinxi.aspx">职工信息查询</a></li>
<li><a href="/Admin/obmerex_add_quanxian.aspx">设置职位权限</a></li>
<li><a href="/obmerex_Root/obmerex_del_quanxian.aspx">删除职位权限</a></li>
<li><a href="/obmerex_gongzileixing.aspx">添加工资类型</a></li>
<li><a href="/Admin/jibengongzishezhi.aspx">基本工资设置</a></li>
<li><a href="/obmerex_gongzitongji/obmerex_gongzitongji/obmerex_add_jierijiangjin.aspx">节日奖金</a></li>
<li><a href="/Admin/obmerex_yuangonggongzishezhi.aspx">员工工资设置</a></li>
<li><a href="/obmerex_Root/obmerex_bumenjinglishenhe.aspx">部门经理审核</a></li>
<li><a href="/Admin/obmerex_zongjinglishenhe.aspx">总经理审核</a></li>
<li><a href="/obmerex_yuangongweilinggongzichaxun.aspx?yeshu=1">未领工资查询</a></li>
<li><a href="/obmerex_yuangonggerengongzichaxun.aspx?yeshu=1">已领工资查询</a></li>
<li><a href="/Admin/yuangonggongzi_info.aspx">工资信息</a></li>
<li><a href="/obmerex_gongzitongji/obmerex_gongzitongji/obmerex_xinxidaochu.aspx">导出未领工资</a></li>
</ul>
<% } %>
<p id="jieguo"></p>
<script>
function denglu() {
    ajax('/login.aspx', { zhigongbianhao: $('zhigongbianhao').value, mima: $('mima').value }, function (t) {
        if (t == '登录成功') location.reload();
        else show(t);
    });
}
function zhuce() {
    ajax('/Admin/obmerex_reg.aspx', { zhigongbianhao: $('reg_zhigongbianhao').value, mima: $('reg_mima').value }, show);
}
function anquantuichu() {
    document.cookie = 'zhigongbianhao=;path=/;expires=Thu, 01 Jan 1970 00:00:00 GMT';
    location.reload();
}
function xiugaimima() {
    ajax('/Admin/updmima.aspx', { yuanmima: $('yuanmima').value, xinmima: $('xinmima').value }, show);
}
if ($('tishi')) ajax('/Admin/obmerex_quanxian.aspx', {}, function (dengji) {
    var url = dengji == '2' ? '/obmerex_Root/obmerex_weishenhetishi_bumenjingli.aspx' : dengji == '3' ? '/obmerex_Root/obmerex_weishenhetishi_zongjingli.aspx' : null;
    if (url) ajax(url, {}, function (n) { $('tishi').textContent = '未审核提示：有' + n + '条工资记录等待您审核'; });
});
</script>
</body>
</html>
