<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="FamousCompany.aspx.cs" Inherits="Job.Job.FamousCompany" %>
<%@ Register Src="~/WebTop.ascx" TagName="WebTop" TagPrefix="uc" %>
<%@ Register Src="~/WebFoot.ascx" TagName="WebFoot" TagPrefix="uc" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>名企招聘</title></head>
<body>
<form id="form1" runat="server">
<uc:WebTop ID="headtop" runat="server" />
<h2>名企招聘</h2>
<webdiyer:AspNetPager ID="AspNetPagerTop" runat="server" PageSize="20" UrlPaging="true" />
<asp:Repeater ID="repJob" runat="server">
<HeaderTemplate><ul></HeaderTemplate>
<ItemTemplate><li><a href="/Job/Job_CompanyDetail_<%# Eval("Com_ID") %>.html"><%# HttpUtility.HtmlEncode(Eval("Com_Name").ToString()) %></a> 招聘职位 <%# Eval("Number") %> 个</li></ItemTemplate>
<FooterTemplate></ul></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="AspNetPager" runat="server" PageSize="20" UrlPaging="true" OnPageChanged="AspNetPager_PageChanged" />
<uc:WebFoot ID="buttomfoot" runat="server" />
</form>
</body>
</html>
