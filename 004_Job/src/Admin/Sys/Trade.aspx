<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Trade.aspx.cs" Inherits="Job.Admin.Sys.Trade" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>行业管理</title></head>
<body>
<form id="form1" runat="server">
<h3>行业管理</h3>
<asp:GridView ID="GvCompanyConfig" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:TemplateField HeaderText="编号"><ItemTemplate><%# Eval("trade_ID") %><asp:HiddenField ID="hidid" runat="server" Value='<%# Eval("trade_ID") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="置顶"><ItemTemplate><%# Eval("IsTop").ToString() == "1" ? "是" : "否" %> <a href="Trade.aspx?topid=<%# Eval("IsTop") %>&amp;tid=<%# Eval("trade_ID") %>">切换</a></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="trade_Count" HeaderText="职位数" />
<asp:TemplateField HeaderText="行业名称 / 排序"><ItemTemplate><asp:TextBox ID="txt1" runat="server" Text='<%# Eval("trade_Name") %>' /> <asp:TextBox ID="txt3" runat="server" Text='<%# Eval("sort") %>' Columns="4" /></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<p><asp:LinkButton ID="linkSave" runat="server" OnClick="linkSave_Click">保存修改</asp:LinkButton></p>
<p>新行业名称：<asp:TextBox ID="txtTName" runat="server" /> 排序：<asp:TextBox ID="txtSort" runat="server" Text="0" Columns="4" /> <asp:Button ID="btnAdd" runat="server" Text="增加" OnClick="btnAdd_Click" /></p>
</form>
</body>
</html>
