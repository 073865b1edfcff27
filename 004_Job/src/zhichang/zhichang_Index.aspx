<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="zhichang_Index.aspx.cs" Inherits="Job.zhichang.Index" %>
<%@ Register Src="~/WebTop.ascx" TagName="WebTop" TagPrefix="uc" %>
<%@ Register Src="~/WebFoot.ascx" TagName="WebFoot" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>职场资讯</title></head>
<body>
<form id="form1" runat="server">
<uc:WebTop ID="Head" runat="server" />
<%= htmlNews %>
<h2>热门资讯</h2>
<ul><%= htmlHot %></ul>
<h2>最新资讯</h2>
<ul><%= htmlRightNews %></ul>
<uc:WebFoot ID="button" runat="server" />
</form>
</body>
</html>
