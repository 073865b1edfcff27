<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PassWordGet.aspx.cs" Inherits="Job.PassWordGet" %>
<%@ Register Src="~/WebTop.ascx" TagName="WebTop" TagPrefix="uc" %>
<%@ Register Src="~/WebFoot.ascx" TagName="WebFoot" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>找回密码</title></head>
<body>
<form id="form1" runat="server">
<uc:WebTop ID="Head2" runat="server" />
<h2>找回密码</h2>
<p>用户名：<asp:TextBox ID="txtName" runat="server" /></p>
<p>注册邮箱：<asp:TextBox ID="txtEmiail" runat="server" /></p>
<p><asp:LinkButton ID="btnOk" runat="server" Text="找回密码" OnClick="btnOk_Click" /></p>
<uc:WebFoot ID="Buttom1" runat="server" />
</form>
</body>
</html>
