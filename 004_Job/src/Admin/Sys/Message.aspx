<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Message.aspx.cs" Inherits="Job.Admin.Sys.Message" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>留言管理</title></head>
<body>
<form id="form1" runat="server">
<h3>留言管理</h3>
<p><asp:LinkButton ID="linkDel1" runat="server" OnClick="linkDel_Click" OnClientClick="return confirm('确定删除选中的留言吗？');">删除选中</asp:LinkButton></p>
<asp:GridView ID="GvAd" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="CheckSingle" runat="server" /><asp:HiddenField ID="hidid" runat="server" Value='<%# Eval("ID") %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="Title" HeaderText="标题" />
<asp:BoundField DataField="Content" HeaderText="内容" />
<asp:BoundField DataField="UName" HeaderText="姓名" />
<asp:BoundField DataField="UPhone" HeaderText="电话" />
<asp:BoundField DataField="UEmail" HeaderText="邮箱" />
</Columns>
</asp:GridView>
<webdiyer:AspNetPager ID="PageAspx" runat="server" PageSize="20" OnPageChanged="PageAspx_PageChanged" />
<p><asp:LinkButton ID="linkDel" runat="server" OnClick="linkDel_Click" OnClientClick="return confirm('确定删除选中的留言吗？');">删除选中</asp:LinkButton></p>
</form>
</body>
</html>
