<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Index.aspx.cs" Inherits="Job._3G.Index" %>
<%@ Register Src="~/WebTop.ascx" TagName="WebTop" TagPrefix="uc" %>
<%@ Register Src="~/WebFoot.ascx" TagName="WebFoot" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><meta name="viewport" content="width=device-width" /><title>手机版</title></head>
<body>
<form id="form1" runat="server">
<uc:WebTop ID="Head2" runat="server" />
<h2>手机版</h2>
<ul>
<li><a href="/Job/Index.aspx">最新职位</a></li>
<li><a href="/Job/FamousCompany.aspx">名企招聘</a></li>
<li><a href="/Resume/Index.aspx">最新简历</a></li>
<li><a href="/zhichang/zhichang_Index.aspx">职场资讯</a></li>
<li><a href="/zhaopinhui/Index.aspx">招聘会</a></li>
</ul>
<uc:WebFoot ID="button111" runat="server" />
</form>
</body>
</html>
