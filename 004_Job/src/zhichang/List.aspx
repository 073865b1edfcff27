<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="List.aspx.cs" Inherits="Job.zhichang.List" %>
<%@ Register Src="~/WebTop.ascx" TagName="WebTop" TagPrefix="uc" %>
<%@ Register Src="~/WebFoot.ascx" TagName="WebFoot" TagPrefix="uc" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>职场资讯</title></head>
<body>
<form id="form1" runat="server">
<uc:WebTop ID="Head2" runat="server" />
<h2><%= tit %></h2>
<ul>
<asp:Repeater ID="rptJob" runat="server">
<ItemTemplate><li><a href="/zhichang/Show_<%# Eval("GuID") %>.html" title="<%# Eval("Info_Title") %>"><%# Eval("Info_Title") %></a> <span>[<%# Eval("Info_CreateDate", "{0:yyyy-MM-dd}") %>]</span></li></ItemTemplate>
</asp:Repeater>
</ul>
<webdiyer:AspNetPager ID="AspNetPager" runat="server" PageSize="15" UrlPaging="true" OnPageChanged="AspNetPager_PageChanged" />
<h2>热门资讯</h2>
<ul><%= htmlHot %></ul>
<uc:WebFoot ID="Buttom1" runat="server" />
</form>
</body>
</html>
