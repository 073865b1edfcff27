<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Index_Account.ascx.cs" Inherits="Job.Personal.UserControl.Index_Account" %>
<div class="account">
<h4>我的账户</h4>
<asp:Image ID="img_Photo" runat="server" AlternateText="个人照片" Width="90" /> <a href="/Personal/Personal_AccountPicture.aspx">修改照片</a>
<p>姓名：<asp:Label ID="labName" runat="server" /> <a href="/Personal/Personal_AccountBasic.aspx">修改基本信息</a></p>
<p>手机：<asp:Label ID="mobile" runat="server" /></p>
<p>固定电话：<asp:Label ID="labTele" runat="server" /></p>
<p>电子邮箱：<asp:Label ID="email" runat="server" /></p>
</div>
