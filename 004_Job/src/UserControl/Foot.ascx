<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Foot.ascx.cs" Inherits="Job.UserControl.Foot" %>
<div class="foot"><a href="/Services/Index.aspx">网站服务</a> | <a href="/Link.aspx">友情链接</a> | <a href="/Message/Index.aspx">留言反馈</a> | <a href="/_3G/Index.aspx">手机版</a></div>
