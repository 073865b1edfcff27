<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Personal_LeftManagement.ascx.cs" Inherits="Job.Personal.Personal_LeftManagement" %>
<ul class="left">
<li><a href="/Personal/Personal_Management.aspx">管理首页</a></li>
<li><a href="/Personal/Personal_MyResume.aspx">我的简历</a></li>
<li><a href="/Personal/Personal_AccountBasic.aspx">基本信息</a></li>
<li><a href="/Personal/Personal_AccountPicture.aspx">我的照片</a></li>
<li><a href="/Personal/Personal_AccountPassword.aspx">修改密码</a></li>
<li><a href="/Personal/Personal_Letter.aspx">求职信</a></li>
<li><a href="/Personal/Personal_JobAppList.aspx">应聘记录</a></li>
<li><a href="/Personal/Personal_JobFavorite.aspx">职位收藏</a></li>
<li><a href="/Personal/Personal_Interview.aspx">面试邀请</a></li>
<li><a href="/Personal/Personal_JobAgent.aspx">职位订阅</a></li>
<li><asp:LinkButton ID="btnExit" runat="server" Text="退出" CausesValidation="false" OnClick="btnExit_Click" /></li>
</ul>
