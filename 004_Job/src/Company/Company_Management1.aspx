<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Company_Management1.aspx.cs" Inherits="Job.Company.Company_Management1" %>
<%@ Register Src="~/Company/UserControl/Top.ascx" TagName="Top" TagPrefix="uc" %>
<%@ Register Src="~/Company/UserControl/Bottom.ascx" TagName="Bottom" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>企业会员管理中心</title></head>
<body>
<form id="form1" runat="server">
<uc:Top ID="Head" runat="server" />
<p><img id="imgPhoto" runat="server" alt="企业标志" /></p>
<p><%= comName %></p>
<p>会员等级：<%= userDj %></p>
<p><%= loginqk %></p>
<% if (!audit) { %><p style="color:red">您的企业资料尚未通过审核，审核通过后才能使用全部服务。</p><% } %>
<% if (bserverend) { %><p style="color:red">您的会员服务已经到期，请及时续费。</p><% } else if (bserve) { %><p style="color:red">您的会员服务即将到期，请及时续费。</p><% } %>
<table border="1">
<tr><th>服务项目</th><th>已使用</th><th>限额</th></tr>
<tr><td>发布职位</td><td><%= releaseJobs0 %></td><td><%= releaseJobs1 %></td></tr>
<tr><td>浏览简历</td><td><%= resumeBrowse0 %></td><td><%= resumeBrowse1 %></td></tr>
<tr><td>人才库</td><td><%= talentPool0 %></td><td><%= talentPool1 %></td></tr>
<tr><td>面试邀请</td><td><%= interview0 %></td><td><%= interview1 %></td></tr>
<tr><td>下载简历</td><td><%= resDown0 %></td><td><%= resDown1 %></td></tr>
<tr><td>收到的简历</td><td><%= stow0 %></td><td></td></tr>
</table>
<h4>最新发布的职位</h4>
<table><tr><th>职位名称</th><th>截止日期</th><th>更新时间</th><th>操作</th></tr><%= jobhtml %></table>
<h4>招聘会</h4>
<%= htmZhaoPinHui %>
<uc:Bottom ID="btom" runat="server" />
</form>
<script type="text/javascript">
function refreshJob(id) {
    var x = new XMLHttpRequest();
    x.open("POST", "/Ashx/Company/JobInfo.ashx");
    x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
    x.onload = function () { var r = JSON.parse(x.responseText); if (r.message == "ok") document.getElementById("_etim_" + id).innerHTML = r.editdate; };
    x.send("ver=refreshJob&jid=" + id);
}
</script>
</body>
</html>
