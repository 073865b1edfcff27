<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="U88Joblogincqwxccba2011.aspx.cs" Inherits="Job.Admin.U88Joblogincqwxccba2011" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>后台管理登录</title></head>
<body>
<form id="form1" runat="server">
<h3>后台管理登录</h3>
<p>用户名：<asp:TextBox ID="txt_UserName" runat="server" /></p>
<p>密　码：<asp:TextBox ID="txt_Password" runat="server" TextMode="Password" /></p>
<p>验证码：<asp:TextBox ID="txt_CheckCode" runat="server" MaxLength="4" /> <img src="/CheckCode.aspx" alt="验证码" onclick="this.src='/CheckCode.aspx?'+Math.random()" /></p>
<p><asp:ImageButton ID="ibut_Login" runat="server" AlternateText="登录" OnClick="ibut_Login_Click" /></p>
</form>
</body>
</html>
