<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="RoleManage.aspx.cs" Inherits="Job.Admin.Sys.RoleManage" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>权限组列表</title></head>
<body>
<form id="form1" runat="server">
<h3>权限组列表</h3>
<p><a href="RoleEdit.aspx">添加权限组</a> | <asp:LinkButton ID="linkDel1" runat="server" OnClick="linkDel_Click" OnClientClick="return confirm('确定删除选中的权限组吗？');">删除选中</asp:LinkButton></p>
<asp:GridView ID="GvRole" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="CheckSingle" runat="server" /><asp:HiddenField ID="hidid" runat="server" Value='<%# Eval("ID") %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="RoleName" HeaderText="权限组名" />
<asp:TemplateField HeaderText="操作"><ItemTemplate><a href="RoleEdit.aspx?id=<%# Eval("ID") %>">修改</a></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<webdiyer:AspNetPager ID="PageRole" runat="server" PageSize="20" OnPageChanged="PageRole_PageChanged" />
<p><asp:LinkButton ID="linkDel" runat="server" OnClick="linkDel_Click" OnClientClick="return confirm('确定删除选中的权限组吗？');">删除选中</asp:LinkButton></p>
</form>
</body>
</html>
