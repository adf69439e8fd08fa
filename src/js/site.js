// 员工工资管理: what every screen's script shares: requests to the handlers and the salary table's header.
function $(id) { return document.getElementById(id); }
function show(text) { $('jieguo').textContent = text; }
function ajax(url, data, done) {
    var xhr = new XMLHttpRequest(), body = [];
    for (var k in data) body.push(encodeURIComponent(k) + '=' + encodeURIComponent(data[k]));
    xhr.open('POST', url, true);
    xhr.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded; charset=UTF-8');
    xhr.onload = function () { done(xhr.status == 200 ? xhr.responseText : '出错了（' + xhr.status + '）'); };
    xhr.send(body.join('&'));
}
// puts a fragment's HTML into the element id
function load(id, url) { ajax(url, {}, function (html) { $(id).innerHTML = html; biaotou(); }); }
var gongzilie = ['编号', '时间', '员工编号', '基本工资', '岗位工资', '薪级工资', '卫转奖金', '各种补贴', '临时补贴', '三项补贴', '知识分子补贴', '回补',
    '交通费', '边远地区津贴', '抚慰费', '班主任津贴', '独生子费', '节日奖金', '提成', '房租', '失业保险', '医疗保险', '所得税', '合计'];
// fills every empty <thead class="biaotou"> with the salary record's 24 column names
function biaotou() {
    var t = document.querySelectorAll('thead.biaotou');
    for (var i = 0; i < t.length; i++)
        if (!t[i].innerHTML) t[i].innerHTML = '<tr><th>' + gongzilie.join('</th><th>') + '</th></tr>';
}
document.addEventListener('DOMContentLoaded', biaotou);
