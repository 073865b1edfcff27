<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Personal_JobAgent.aspx.cs" Inherits="Job.Personal.Personal_JobAgent" %>
<%@ Register Src="~/head.ascx" TagName="Head" TagPrefix="uc" %>
<%@ Register Src="~/Buttom.ascx" TagName="Buttom" TagPrefix="uc" %>
<%@ Register Src="~/Personal/Personal_LeftManagement.ascx" TagName="LeftManagement" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>职位订阅</title></head>
<body>
<form id="form1" runat="server">
<uc:Head ID="Head2" runat="server" />
<uc:LeftManagement ID="Personal_LeftManagement2" runat="server" />
<h3>职位订阅</h3>
<p>欢迎您，<asp:Label ID="labName" runat="server" />！<asp:Label ID="labResCount" runat="server" /></p>
<asp:Repeater ID="rptResume" runat="server"><ItemTemplate></ItemTemplate></asp:Repeater>
<p>请选择您要订阅的邮件：</p>
<asp:CheckBoxList ID="cblType" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" />
<p><asp:ImageButton ID="linCreate" runat="server" AlternateText="创建简历" OnClick="linCreate_Click" /> <asp:Button ID="btnAge" runat="server" Text="订阅" OnClick="btnAge_Click" /></p>
<div class="ad"><%= AdPersonal %></div>
<uc:Buttom ID="Buttom1" runat="server" />
</form>
</body>
</html>
