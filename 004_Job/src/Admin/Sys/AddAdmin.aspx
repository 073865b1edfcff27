<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddAdmin.aspx.cs" Inherits="Job.Admin.Sys.AddAdmin" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>管理员</title></head>
<body>
<form id="form1" runat="server">
<h3>添加/修改管理员</h3>
<p>管理员姓名：<asp:TextBox ID="txtName" runat="server" /></p>
<p>登 陆 名：<asp:TextBox ID="txtLogin" runat="server" /></p>
<p>密　　码：<asp:TextBox ID="txtPass" runat="server" TextMode="Password" /> <asp:CheckBox ID="CheckBox1" runat="server" Text="修改密码" onclick="txtPass.disabled=!this.checked" /></p>
<p>权 限 组：<asp:DropDownList ID="dropRole" runat="server" /></p>
<p><asp:Button ID="BtnSave" runat="server" Text="保存" OnClick="BtnSave_Click" /> <asp:Button ID="btnCancel" runat="server" Text="取消" OnClick="btnCancel_Click" /></p>
</form>
</body>
</html>
