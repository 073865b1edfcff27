<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Show.aspx.cs" Inherits="Job.zhichang.Show" %>
<%@ Register Src="~/WebTop.ascx" TagName="WebTop" TagPrefix="uc" %>
<%@ Register Src="~/WebFoot.ascx" TagName="WebFoot" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= newsTitle %></title></head>
<body>
<form id="form1" runat="server">
<uc:WebTop ID="Head2" runat="server" />
<p>当前位置：<a href="/zhichang/zhichang_Index.aspx">职场资讯</a> &gt; <span id="ProductType" runat="server"></span></p>
<h1><%= newsTitle %></h1>
<p>发布时间：<span id="Ndate" runat="server"></span> 来源：<a id="LY" runat="server"></a> 浏览次数：<a id="clickCount" runat="server"></a></p>
<div class="content"><%= newsContent %></div>
<h2>热门资讯</h2>
<ul><%= htmlHot %></ul>
<uc:WebFoot ID="Buttom1" runat="server" />
</form>
</body>
</html>
