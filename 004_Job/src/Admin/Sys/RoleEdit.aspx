<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="RoleEdit.aspx.cs" Inherits="Job.Admin.Sys.RoleEdit" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>权限组</title></head>
<body>
<form id="form1" runat="server">
<h3>添加/修改权限组</h3>
<p>权限组名：<asp:TextBox ID="txtRoleName" runat="server" /></p>
<p>可管理的栏目：</p>
<asp:TreeView ID="tvRole" runat="server" ShowCheckBoxes="All" ExpandDepth="1" />
<p><asp:Button ID="BtnSave" runat="server" Text="保存" OnClick="BtnSave_Click" /> <asp:Button ID="btnCancel" runat="server" Text="取消" OnClick="btnCancel_Click" /></p>
</form>
</body>
</html>
