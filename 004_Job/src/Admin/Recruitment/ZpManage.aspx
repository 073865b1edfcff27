<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ZpManage.aspx.cs" Inherits="Job.Admin.Recruitment.ZpManage" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>招聘会列表</title></head>
<body>
<form id="form1" runat="server">
<h3>招聘会列表</h3> <a href="ZpEdit.aspx">添加招聘会</a> <asp:LinkButton ID="linkDel1" runat="server" OnClick="linkDel_Click" OnClientClick="return confirm('确定删除选中的招聘会吗?');">删除选中</asp:LinkButton>
<asp:GridView ID="GvAd" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="CheckSingle" runat="server" /><asp:HiddenField ID="hidid" runat="server" Value='<%# Eval("G_ID") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="标题"><ItemTemplate><a href="ZpEdit.aspx?zid=<%# Eval("G_ID") %>"><%# Eval("Title") %></a></ItemTemplate></asp:TemplateField>
<asp:BoundField HeaderText="分类" DataField="Type" />
<asp:BoundField HeaderText="举办时间" DataField="z_Date" />
<asp:BoundField HeaderText="地址" DataField="z_Address" />
<asp:BoundField HeaderText="浏览次数" DataField="z_Count" />
</Columns>
</asp:GridView>
<webdiyer:AspNetPager ID="PageAspx" runat="server" PageSize="20" OnPageChanged="PageAspx_PageChanged" />
<asp:LinkButton ID="linkDel" runat="server" OnClick="linkDel_Click" OnClientClick="return confirm('确定删除选中的招聘会吗?');">删除选中</asp:LinkButton>
</form>
</body>
</html>
