<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WorkSearch.aspx.cs" Inherits="Job.Personal.WorkSearch" %>
<%@ Register Src="~/Personal/UserControl/Top.ascx" TagName="Top" TagPrefix="uc" %>
<%@ Register Src="~/Personal/UserControl/Bottom.ascx" TagName="Bottom" TagPrefix="uc" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>搜索职位</title><link id="skin" runat="server" rel="stylesheet" /></head>
<body>
<form method="get" action="WorkSearch.aspx">
职位类别：<select name="joid" id="joid" onchange="sorts(this.value)"><option value="1">不限</option></select>
<select name="sid" id="sid"><option value="1">不限</option></select>
关键字：<input type="text" name="n" />
发布时间：<select name="d"><option value="0">不限</option><option value="1">1天内</option><option value="2">2天内</option><option value="3">3天内</option><option value="4">1周内</option><option value="5">15天内</option><option value="6">1个月内</option><option value="7">2个月内</option><option value="8">3个月内</option></select>
<input type="submit" value="搜索" />
</form>
<form id="form1" runat="server">
<uc:Top ID="Top1" runat="server" />
<webdiyer:AspNetPager ID="AspNetPagerTop" runat="server" PageSize="15" UrlPaging="true" />
<table>
<tr><th>职位名称</th><th>公司名称</th><th>工作地点</th><th>薪水</th><th>学历</th><th>更新时间</th></tr>
<asp:Repeater ID="repJob" runat="server">
<ItemTemplate><tr><td><a target="_blank" href="/Job/Job_JobDetail.aspx?com_ID=<%# Eval("com_ID") %>&amp;rel_ID=<%# Eval("rel_ID") %>"><%# Eval("rel_Name") %></a></td><td><a target="_blank" href="/Job/Job_CompanyDetail.aspx?com_ID=<%# Eval("com_ID") %>"><%# Eval("com_Name") %></a></td><td><%# City(Eval("ct_Code"), Eval("ct_Code_Are"), Eval("ct_Code_Are1")) %></td><td><%# Eval("money_Name") %></td><td><%# Eval("qua_Name") %></td><td><%# Eval("rel_EditTime", "{0:yyyy-MM-dd}") %></td></tr>
<tr><td colspan="6"><%# Des(Eval("rel_Description")) %></td></tr></ItemTemplate>
</asp:Repeater>
</table>
<webdiyer:AspNetPager ID="AspNetPager" runat="server" PageSize="15" UrlPaging="true" OnPageChanged="AspNetPager_PageChanged" />
<uc:Bottom ID="Bottom1" runat="server" />
</form>
<script>
function fill(select, url, id, name) {
    var x = new XMLHttpRequest();
    x.open('GET', url, true);
    x.onload = function () {
        var list = JSON.parse(x.responseText);
        select.options.length = 1;
        for (var i = 0; i < list.length; i++) if (list[i][id] != 1) select.add(new Option(list[i][name], list[i][id]));
    };
    x.send();
}
function sorts(job) {
    var s = document.getElementById('sid');
    s.options.length = 1;
    if (job != 1) fill(s, '/Ashx/Comm/CommonRequest.aspx?ver=jobSort&pid=' + job, 'sort_id', 'sort_name');
}
fill(document.getElementById('joid'), '/Ashx/Comm/CommonRequest.aspx?ver=jobVocational', 'job_id', 'job_name');
</script>
</body>
</html>
