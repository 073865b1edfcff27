<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Company_EditJobPublish.cs" Inherits="Job.Company.Company_EditJobPublish" %>
<%@ Register Src="~/Company/UserControl/Top.ascx" TagName="Top" TagPrefix="uc" %>
<%@ Register Src="~/Company/UserControl/Bottom.ascx" TagName="Bottom" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>修改职位</title></head>
<body>
<form id="form1" runat="server">
<uc:Top ID="Head" runat="server" />
<h3>修改职位</h3>
<p>公司名称：<%= txtCompanyName %>　联系电话：<%= txtLinkPhone %>　电子邮箱：<%= txtEmail %></p>
<table>
<tr><td>职位名称：</td><td><input type="text" id="txtJobName" runat="server" maxlength="50" /></td></tr>
<tr><td>职位类别：</td><td><select id="selJob" runat="server" onchange="loadSort(this.value)"></select> <select id="selJobSort" runat="server"></select></td></tr>
<tr><td>工作性质：</td><td><select id="selWn" runat="server"></select></td></tr>
<tr><td>工作地区：</td><td><select id="selArea" runat="server" onchange="loadArea('selArea1',this.value);loadArea('selArea2','')"></select> <select id="selArea1" runat="server" onchange="loadArea('selArea2',this.value)"></select> <select id="selArea2" runat="server"></select></td></tr>
<tr><td>截止日期：</td><td><input type="text" id="txtEndTime" runat="server" /></td></tr>
<tr><td>招聘人数：</td><td><input type="text" id="txtPeopleNum" runat="server" /></td></tr>
<tr><td>年龄要求：</td><td><input type="text" id="txtAge" runat="server" size="3" /> ~ <input type="text" id="txtAge1" runat="server" size="3" /></td></tr>
<tr><td>性别要求：</td><td><select id="selSex" runat="server"><option value="0">不限</option><option value="1">男</option><option value="2">女</option></select></td></tr>
<tr><td>月薪：</td><td><select id="selMoney" runat="server"></select></td></tr>
<tr><td>工作经验：</td><td><select id="selExp" runat="server"></select></td></tr>
<tr><td>学历要求：</td><td><select id="selQua" runat="server"></select></td></tr>
<tr><td>语言要求：</td><td><select id="selLan" runat="server"></select> <select id="selLq" runat="server"></select></td></tr>
<tr><td>职位描述：</td><td><textarea id="txtareContent" runat="server" rows="6" cols="60"></textarea></td></tr>
<tr><td>福利待遇：</td><td><textarea id="txtfl" runat="server" rows="3" cols="60"></textarea></td></tr>
<tr><td>其他要求：</td><td><textarea id="txtareRest" runat="server" rows="3" cols="60"></textarea></td></tr>
<tr><td></td><td><input type="button" value="保存修改" onclick="publish()" /> <span id="msg"></span></td></tr>
</table>
<uc:Bottom ID="btom" runat="server" />
</form>
<script type="text/javascript">
function ajax(method, url, data, done) {
    var x = new XMLHttpRequest();
    x.open(method, url, true);
    x.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
    x.onload = function () { done(x.responseText); };
    x.send(data);
}
function fill(id, list, value, text, selected) {
    var s = document.getElementById(id);
    s.options.length = 0;
    s.options.add(new Option('', ''));
    for (var i = 0; i < list.length; i++) {
        var o = new Option(list[i][text], list[i][value]);
        if (list[i][value] == selected) o.selected = true;
        s.options.add(o);
    }
}
function loadArea(id, pid) {
    if (pid == '') { fill(id, [], '', ''); return; }
    ajax('GET', '/Ashx/Comm/CommonRequest.aspx?ver=verArea&pid=' + pid, null, function (t) { fill(id, JSON.parse(t), 'city_ID', 'city_Name'); });
}
function loadSort(pid, selected) {
    ajax('GET', '/Ashx/Comm/CommonRequest.aspx?ver=jobSort&pid=' + pid, null, function (t) { fill('selJobSort', JSON.parse(t), 'sort_id', 'sort_name', selected); });
}
ajax('GET', '/Ashx/Comm/CommonRequest.aspx?ver=jobVocational', null, function (t) { fill('selJob', JSON.parse(t), 'job_id', 'job_name', '<%= jobid %>'); loadSort('<%= jobid %>', '<%= jobsortid %>'); });
var fields = ['txtJobName', 'selJob', 'selJobSort', 'selWn', 'txtEndTime', 'txtPeopleNum', 'txtareContent', 'selMoney', 'txtfl', 'selExp', 'selQua', 'selLan', 'selLq', 'txtareRest', 'selArea', 'selArea1', 'selArea2', 'txtAge', 'txtAge1', 'selSex'];
function publish() {
    var data = [];
    for (var i = 0; i < fields.length; i++) data.push(fields[i] + '=' + encodeURIComponent(document.getElementById(fields[i]).value));
    if (document.getElementById('txtJobName').value == '') { alert('请填写职位名称！'); return; }
    ajax('POST', '/Ashx/Company/ComJobPublish.ashx?ver=comJobPublishUpdate', data.join('&') + '&rel_ID=<%= rel_ID %>', function (t) {
        var m = JSON.parse(t).message;
        if (m == 'ok') { alert('职位修改成功！'); location.href = 'Company_JobManage.aspx'; }
        else if (m == '-1') document.getElementById('msg').innerHTML = '您的会员已经到期，不能修改职位，请续费！';
        else document.getElementById('msg').innerHTML = '修改失败！';
    });
}
</script>
</body>
</html>
