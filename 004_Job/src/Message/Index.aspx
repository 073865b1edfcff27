<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Index.aspx.cs" Inherits="Job.Message.Index" %>
<%@ Register Src="~/WebTop.ascx" TagName="WebTop" TagPrefix="uc" %>
<%@ Register Src="~/WebFoot.ascx" TagName="WebFoot" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>留言反馈</title></head>
<body>
<form id="form1" runat="server">
<uc:WebTop ID="Head2" runat="server" />
<h2>留言反馈</h2>
<p>姓　名：<input type="text" id="txtName" runat="server" /></p>
<p>电　话：<input type="text" id="txtPhone" runat="server" /></p>
<p>邮　箱：<input type="text" id="txtEmail" runat="server" /></p>
<p>标　题：<input type="text" id="txtTitle" runat="server" /></p>
<p>内　容：<textarea id="txtareContent" runat="server" rows="6" cols="50"></textarea></p>
<p>验证码：<input type="text" id="txtCode" runat="server" maxlength="4" /> <img src="/CheckCode.aspx" alt="验证码" onclick="this.src='/CheckCode.aspx?'+Math.random()" /></p>
<p><asp:Button ID="Button1" runat="server" Text="提交留言" OnClick="Button1_Click" /></p>
<uc:WebFoot ID="Buttom1" runat="server" />
</form>
</body>
</html>
