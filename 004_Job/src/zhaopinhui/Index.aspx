<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Index.cs" Inherits="Job.zhaopinhui.Index" %>
<%@ Register Src="~/WebTop.ascx" TagName="WebTop" TagPrefix="uc" %>
<%@ Register Src="~/WebFoot.ascx" TagName="WebFoot" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>招聘会</title></head>
<body>
<form id="form1" runat="server">
<uc:WebTop ID="Head" runat="server" />
<div class="flash"><ul><%= htmlImgFlash %></ul></div>
<h2>最近的招聘会</h2>
<div class="site_recent"><%= htmlTopZPH %></div>
<div class="more"><%= zphIndexMore %></div>
<h2><%= zphIndexTitle %></h2>
<%= zphIndexContent %>
<%= htmlQTZPH %>
<uc:WebFoot ID="button" runat="server" />
</form>
</body>
</html>
