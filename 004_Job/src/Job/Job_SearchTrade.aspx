<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Job_SearchTrade.aspx.cs" Inherits="Job.Job.Job_SearchTrade" %>
<%@ Register Src="~/UserControl/ComSearchTop.ascx" TagName="ComSearchTop" TagPrefix="uc" %>
<%@ Register Src="~/WebFoot.ascx" TagName="WebFoot" TagPrefix="uc" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= typeName %>职位</title></head>
<body>
<form id="form1" runat="server">
<uc:ComSearchTop ID="headtop" runat="server" />
<h2><%= typeName %></h2>
<webdiyer:AspNetPager ID="AspNetPagerTop" runat="server" PageSize="20" UrlPaging="true" />
<asp:Repeater ID="repJob" runat="server">
<HeaderTemplate><table><tr><th>职位名称</th><th>公司名称</th><th>工作地点</th><th>学历</th><th>经验</th><th>薪资</th><th>性质</th><th>更新日期</th></tr></HeaderTemplate>
<ItemTemplate><tr><td><a href="/Job/Job_JobDetail_<%# Eval("rel_ID") %>.html"><%# HttpUtility.HtmlEncode(Eval("rel_Name").ToString()) %></a></td><td><a href="/Job/Job_CompanyDetail_<%# Eval("com_ID") %>.html"><%# HttpUtility.HtmlEncode(Eval("com_Name").ToString()) %></a></td><td><%# City(Eval("ct_Code"), Eval("ct_Code_Are"), Eval("ct_Code_Are1")) %></td><td><%# Eval("qua_Name") %></td><td><%# Eval("exp_Name") %></td><td><%# Eval("money_Name") %></td><td><%# Eval("jn_Name") %></td><td><%# Eval("rel_EditTime", "{0:yyyy-MM-dd}") %></td></tr>
<tr><td colspan="8"><%# Des(Eval("rel_Description")) %></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="AspNetPager" runat="server" PageSize="20" UrlPaging="true" OnPageChanged="AspNetPager_PageChanged" />
<uc:WebFoot ID="buttomfoot" runat="server" />
</form>
</body>
</html>
