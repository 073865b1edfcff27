<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="List.aspx.cs" Inherits="Job.zhaopinhui.List" %>
<%@ Register Src="~/WebTop.ascx" TagName="WebTop" TagPrefix="uc" %>
<%@ Register Src="~/WebFoot.ascx" TagName="WebFoot" TagPrefix="uc" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>招聘会</title></head>
<body>
<form id="form1" runat="server">
<uc:WebTop ID="Head2" runat="server" />
<h2><%= tit %></h2>
<ul>
<asp:Repeater ID="rptJob" runat="server">
<ItemTemplate><li><a href="/zhaopinhui/Show_<%# Eval("G_ID") %>.html" title="<%# Eval("Title") %>"><%# Eval("Title") %></a> <span>[<%# Eval("z_Date", "{0:yyyy-MM-dd}") %>]</span> 地点：<%# Eval("z_Address") %></li></ItemTemplate>
</asp:Repeater>
</ul>
<webdiyer:AspNetPager ID="AspNetPager" runat="server" PageSize="15" UrlPaging="true" OnPageChanged="AspNetPager_PageChanged" />
<h2>热门招聘会</h2>
<ul><%= htmlHot %></ul>
<uc:WebFoot ID="Buttom1" runat="server" />
</form>
</body>
</html>
