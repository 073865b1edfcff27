<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="InfoManage.aspx.cs" Inherits="Job.Admin.Info.InfoManage" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>资讯列表</title></head>
<body>
<form id="form1" runat="server">
<h3>资讯列表</h3> <a href="EditInfo.aspx">添加资讯</a>
<table border="1">
<tr><th>标题</th><th>分类</th><th>来源</th><th>浏览次数</th><th>发布日期</th><th>操作</th></tr>
<asp:Repeater ID="rptInfo" runat="server" OnItemCommand="rptInfo_ItemCommand">
<ItemTemplate>
<tr><td><%# Eval("Info_Title") %></td><td><%# Eval("Type") %></td><td><%# Eval("Info_Get") %></td><td><%# Eval("Info_Count") %></td><td><%# Eval("Info_CreateDate", "{0:yyyy-MM-dd}") %></td>
<td><a href="EditInfo.aspx?nid=<%# Eval("GuID") %>">修改</a> <asp:LinkButton ID="linkDel" runat="server" CommandArgument='<%# Eval("GuID") %>' OnClientClick="return confirm('确定删除吗?');">删除</asp:LinkButton></td></tr>
</ItemTemplate>
</asp:Repeater>
</table>
</form>
</body>
</html>
