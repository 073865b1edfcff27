<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Company_Interview.aspx.cs" Inherits="Job.Company.Company_Interview" %>
<%@ Register Src="~/Company/UserControl/Top.ascx" TagName="Top" TagPrefix="uc" %>
<%@ Register Src="~/Company/UserControl/Bottom.ascx" TagName="Bottom" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>面试邀请</title></head>
<body>
<form id="form1" runat="server">
<uc:Top ID="Head" runat="server" />
<h3>面试邀请</h3>
<p>姓名：<input type="text" id="keys" /> <input type="button" value="搜索" onclick="load(1)" /> <input type="button" value="删除选中" onclick="deleteCr(checkedIds())" /> <span id="msg"></span></p>
<div id="content"></div>
<div id="list"></div>
<p><a href="javascript:void(0)" onclick="go(-1)">上一页</a> 第 <span id="pageNo"></span> / <span id="pageTotal"></span> 页 <a href="javascript:void(0)" onclick="go(1)">下一页</a></p>
<uc:Bottom ID="btom" runat="server" />
</form>
<script type="text/javascript">
var page = 1;
function ajax(method, url, data, done) {
    var x = new XMLHttpRequest();
    x.open(method, url, true);
    x.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
    x.onload = function () { done(x.responseText); };
    x.send(data);
}
function show(t) { document.getElementById('msg').innerHTML = t; }
function go(d) {
    if (page + d >= 1 && page + d <= parseInt(document.getElementById('pageCount').value)) load(page + d);
}
function list(header, url) {
    ajax('GET', url, null, function (t) {
        document.getElementById('list').innerHTML = '<table><tr>' + header + '</tr>' + t + '</table>';
        document.getElementById('pageNo').innerHTML = page;
        document.getElementById('pageTotal').innerHTML = document.getElementById('pageCount').value;
    });
}
function checkedIds() {
    var ids = [], boxes = document.getElementById('list').getElementsByTagName('input');
    for (var i = 0; i < boxes.length; i++) if (boxes[i].type == 'checkbox' && boxes[i].checked) ids.push(boxes[i].value);
    return ids.join(',');
}
function load(p) {
    page = p;
    list('<th></th><th>姓名</th><th>性别</th><th>学历</th><th>工作年限</th><th>发送日期</th><th>面试日期</th><th>操作</th>', '/Ashx/Company/Com_Page.aspx?ver=comInterviewPage&keys=' + encodeURIComponent(document.getElementById('keys').value) + '&page=' + p);
}
function showContent(id) {
    ajax('POST', '/Ashx/Company/ComInterview.ashx?ver=contentShow', 'showid=' + id, function (t) { document.getElementById('content').innerHTML = t; });
}
function deleteCr(ids) {
    if (ids == '' || !confirm('确定要删除吗？')) return;
    ajax('GET', '/Ashx/Company/ComInterview.ashx?ver=deleteInterview&sd=' + ids, null, function (t) { show(t == 'ok' ? '删除成功！' : t); load(page); });
}
load(1);
</script>
</body>
</html>
