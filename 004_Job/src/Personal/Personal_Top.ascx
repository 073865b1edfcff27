<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Personal_Top.ascx.cs" Inherits="Job.Personal.Personal_Top" %>
<div class="top">个人会员中心 | <a href="/Personal/Personal_Management.aspx">管理首页</a> | <asp:LinkButton ID="btnExit" runat="server" Text="退出" OnClick="btnExit_Click" /></div>
