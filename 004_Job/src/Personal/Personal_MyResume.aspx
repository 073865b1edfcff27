<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Personal_MyResume.aspx.cs" Inherits="Job.Personal.Personal_MyResume" %>
<%@ Register Src="~/Personal/UserControl/Top.ascx" TagName="Top" TagPrefix="uc" %>
<%@ Register Src="~/Personal/UserControl/Bottom.ascx" TagName="Bottom" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>我的简历</title></head>
<body>
<form id="form1" runat="server">
<uc:Top ID="Top1" runat="server" />
<h3>我的简历</h3>
<p><asp:Label ID="labName" runat="server" />，您共有 <asp:Label ID="labResCount" runat="server" /> 份简历。
<a href="Personal_Edit.aspx">新建简历</a> <a href="javascript:void(0)" id="refreshAll">全部刷新</a></p>
<table>
<tr><th>简历名称</th><th>浏览次数</th><th>更新时间</th><th>操作</th></tr>
<%= htmlResume %>
</table>
<uc:Bottom ID="Bottom1" runat="server" />
</form>
<script>
function post(url, data, done) {
    var x = new XMLHttpRequest();
    x.open('POST', url, true);
    x.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
    x.onload = function () { done(x.responseText); };
    x.send(data);
}
function refresh(operation, ids) {
    post('/Personal/ajax/PersonalAjax.ashx', 'operation=' + operation + '&ResumeId=' + encodeURIComponent(ids.join(',')), function (t) {
        if (t == 'Flase' || t == 'False') { alert('刷新失败！'); return; }
        for (var i = 0; i < ids.length; i++) document.getElementById('editTime-' + ids[i]).innerHTML = t;
    });
}
document.onclick = function (e) {
    var a = e.target;
    if (a.className == 'ResumeRefresh') refresh('resumeRefresh', [a.getAttribute('resume-id')]);
    if (a.id == 'refreshAll') {
        var ids = [], links = document.querySelectorAll('.ResumeRefresh');
        for (var i = 0; i < links.length; i++) ids.push(links[i].getAttribute('resume-id'));
        if (ids.length) refresh('resumeRefreshAll', ids);
    }
};
</script>
</body>
</html>
