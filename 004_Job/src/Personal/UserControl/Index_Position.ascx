<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Index_Position.ascx.cs" Inherits="Job.Personal.UserControl.Index_Position" %>
<div class="position">
<a href="/Personal/Personal_Interview.aspx">面试邀请(<asp:Literal ID="lb_Interview" runat="server" />)</a> |
<a href="/Personal/Personal_JobAppList.aspx">应聘记录(<asp:Literal ID="lb_JobAppList" runat="server" />)</a> |
<a href="/Personal/Personal_JobFavorite.aspx">职位收藏(<asp:Literal ID="lb_JobFavorite" runat="server" />)</a>
</div>
