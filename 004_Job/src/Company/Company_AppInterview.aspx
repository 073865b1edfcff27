<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Company_AppInterview.aspx.cs" Inherits="Job.Company.Company_AppInterview" %>
<%@ Register Src="~/Company/UserControl/Top.ascx" TagName="Top" TagPrefix="uc" %>
<%@ Register Src="~/Company/UserControl/Bottom.ascx" TagName="Bottom" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>邀请面试</title></head>
<body>
<form id="form1" runat="server">
<uc:Top ID="Head" runat="server" />
<h3>邀请面试</h3>
<table><tr><th>姓名</th><th>性别</th><th>年龄</th><th>学历</th><th>工作年限</th><th>简历</th></tr><tbody id="resTable" runat="server"></tbody></table>
<input type="hidden" id="hidper" runat="server" /><input type="hidden" id="hidres" runat="server" />
<table>
<tr><td>面试职位：</td><td><select id="selJob" runat="server"></select></td></tr>
<tr><td>面试日期：</td><td><input type="text" id="txtEndTime" runat="server" /></td></tr>
<tr><td>邀请内容：</td><td><textarea id="txtInfo" runat="server" rows="6" cols="60"></textarea></td></tr>
<tr><td></td><td><input type="button" value="发送邀请" onclick="send()" /> <span id="msg"></span></td></tr>
</table>
<uc:Bottom ID="btom" runat="server" />
</form>
<script type="text/javascript">
function send() {
    var job = document.getElementById('selJob');
    if (job.value == '') { alert('请选择职位！'); return; }
    var data = 'hidper=' + document.getElementById('hidper').value + '&hidres=' + document.getElementById('hidres').value
        + '&selJob=' + job.value + '&selJobTxt=' + encodeURIComponent(encodeURIComponent(job.options[job.selectedIndex].text))
        + '&txtInfo=' + encodeURIComponent(document.getElementById('txtInfo').value) + '&txtEndTime=' + encodeURIComponent(document.getElementById('txtEndTime').value);
    var x = new XMLHttpRequest();
    x.open('POST', '/Ashx/Company/ComInterview.ashx?ver=comSendInterview', true);
    x.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
    x.onload = function () {
        var m = JSON.parse(x.responseText).message;
        document.getElementById('msg').innerHTML = m == 'ok' ? '面试邀请已发送！' : m;
    };
    x.send(data);
}
</script>
</body>
</html>
