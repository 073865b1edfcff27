<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Company_JobManage.aspx.cs" Inherits="Job.Company.Company_JobManage" %>
<%@ Register Src="~/Company/UserControl/Top.ascx" TagName="Top" TagPrefix="uc" %>
<%@ Register Src="~/Company/UserControl/Bottom.ascx" TagName="Bottom" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>管理职位</title></head>
<body>
<form id="form1" runat="server">
<uc:Top ID="Head" runat="server" />
<h3>管理职位</h3>
<p>职位名称：<input type="text" id="txtKeys" runat="server" /> <input type="button" value="搜索" onclick="load(1)" />
<a href="Company_JobPublish.aspx">发布职位</a> <input type="button" value="全部刷新" onclick="refreshAll()" /> <input type="button" value="删除选中" onclick="deleteCr(checkedIds())" /> <span id="msg"></span></p>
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
    list('<th></th><th>职位名称</th><th>招聘人数</th><th>刷新时间</th><th>截止日期</th><th>浏览</th><th>状态</th><th>操作</th>', '/Ashx/Company/Com_Page.aspx?ver=comJobPage&keys=' + encodeURIComponent(document.getElementById('txtKeys').value) + '&page=' + p);
}
function refreshed(t) {
    var m = JSON.parse(t).message;
    show(m == 'ok' ? '刷新成功！' : m == '-1' ? '您的会员已经到期，不能刷新职位，请续费！' : m);
    load(page);
}
function refreshJob(id) { ajax('POST', '/Ashx/Company/JobInfo.ashx', 'ver=refreshJob&jid=' + id, refreshed); }
function refreshAll() { ajax('POST', '/Ashx/Company/JobInfo.ashx', 'ver=refreshJobAll', refreshed); }
function pauseJob(id, a) {
    ajax('POST', '/Ashx/Company/JobInfo.ashx', 'ver=pauseJob&rel_id=' + id, function (t) {
        if (t == 'error') show('操作失败！'); else load(page);
    });
}
function deleteCr(ids) {
    if (ids == '' || !confirm('确定要删除吗？')) return;
    ajax('POST', '/Ashx/Company/ComJobPublish.ashx?ver=deleteComJob', 'sd=' + ids, function (t) { show(t == 'ok' ? '删除成功！' : t); load(page); });
}
load(1);
</script>
</body>
</html>
