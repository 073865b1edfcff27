<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AdminManage.aspx.cs" Inherits="Job.Admin.Sys.AdminManage" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>管理员列表</title></head>
<body>
<form id="form1" runat="server">
<h3>管理员列表</h3>
<p><a href="AddAdmin.aspx">添加管理员</a> | <asp:LinkButton ID="linkDel1" runat="server" OnClick="linkDel_Click" OnClientClick="return confirm('确定删除选中的管理员吗？');">删除选中</asp:LinkButton></p>
<asp:GridView ID="GvAdmin" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="CheckSingle" runat="server" /><asp:HiddenField ID="hidid" runat="server" Value='<%# Eval("ID") %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="AdminName" HeaderText="管理员姓名" />
<asp:BoundField DataField="AdminLogin" HeaderText="登陆名" />
<asp:BoundField DataField="AdminCount" HeaderText="登陆次数" />
<asp:BoundField DataField="AdminDate" HeaderText="最后登陆时间" />
<asp:BoundField DataField="AdminIp" HeaderText="最后登陆IP" />
<asp:TemplateField HeaderText="操作"><ItemTemplate><a href="AddAdmin.aspx?id=<%# Eval("ID") %>">修改</a></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<webdiyer:AspNetPager ID="PageAspx" runat="server" PageSize="20" OnPageChanged="PageAspx_PageChanged" />
<p><asp:LinkButton ID="linkDel" runat="server" OnClick="linkDel_Click" OnClientClick="return confirm('确定删除选中的管理员吗？');">删除选中</asp:LinkButton></p>
</form>
</body>
</html>
