<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Link.aspx.cs" Inherits="Job.LinkList" %>
<%@ Register Src="~/WebTop.ascx" TagName="WebTop" TagPrefix="uc" %>
<%@ Register Src="~/WebFoot.ascx" TagName="WebFoot" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>友情链接</title></head>
<body>
<form id="form1" runat="server">
<uc:WebTop ID="Head2" runat="server" />
<h2>友情链接</h2>
<asp:DataList ID="DataList1" runat="server" RepeatColumns="5" RepeatDirection="Horizontal">
<ItemTemplate><a href="<%# Eval("L_Http") %>" title="<%# Eval("L_Name") %>" target="_blank"><%# Eval("L_Name") %></a></ItemTemplate>
</asp:DataList>
<uc:WebFoot ID="Buttom1" runat="server" />
</form>
</body>
</html>
