<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="WebTop.ascx.cs" Inherits="Job.UserControl.Head" %>
<%@ Register Src="~/UserControl/JobSearch.ascx" TagName="JobSearch" TagPrefix="uc" %>
<div class="nav"><a href="/">首页</a> | <a href="/Job/Index.aspx">最新职位</a> | <a href="/Job/FamousCompany.aspx">名企招聘</a> | <a href="/Resume/Index.aspx">最新简历</a> | <a href="/AdvanceSearch.aspx">高级搜索</a> | <a href="/zhichang/zhichang_Index.aspx">职场资讯</a> | <a href="/zhaopinhui/Index.aspx">招聘会</a> | <a href="/Personal/Personal_Login.aspx">个人登录</a> | <a href="/Personal/Personal_Register.aspx">个人注册</a> | <a href="/Company/Company_Login.aspx">企业登录</a> | <a href="/Company/Company_Register.aspx">企业注册</a> | <a href="/Logout.aspx">退出</a></div>
<uc:JobSearch ID="schControl" runat="server" />
