<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Index.aspx.cs" Inherits="Job.Services.Index" %>
<%@ Register Src="~/WebTop.ascx" TagName="WebTop" TagPrefix="uc" %>
<%@ Register Src="~/WebFoot.ascx" TagName="WebFoot" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= htmlTile %></title></head>
<body>
<form id="form1" runat="server">
<uc:WebTop ID="Head2" runat="server" />
<ul class="menu"><%= htmlLeft %></ul>
<h2><%= htmlTile %></h2>
<div class="content"><%= htmlContent %></div>
<uc:WebFoot ID="Buttom1" runat="server" />
</form>
</body>
</html>
