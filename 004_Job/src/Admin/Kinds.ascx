<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Kinds.ascx.cs" Inherits="Job.Admin.Kinds" %>
<table border="1">
<tr><th>编号</th><th>分类名称</th><th>上级</th><th>排序</th><th>操作</th></tr>
<asp:Repeater ID="rptKinds" runat="server" OnItemCommand="rptKinds_ItemCommand">
<ItemTemplate>
<tr><td><%# Eval("ID") %></td><td><%# Eval("KindName") %></td><td><%# Eval("FatherId") %></td><td><%# Eval("IdDesc") %></td>
<td><a href='<%# Url + "?kid=" + Eval("ID") %>'>修改</a> <asp:LinkButton ID="linkDel" runat="server" CommandArgument='<%# Eval("ID") %>' OnClientClick="return confirm('确定删除吗?');">删除</asp:LinkButton></td></tr>
</ItemTemplate>
</asp:Repeater>
</table>
<p>分类名称：<asp:TextBox ID="txtKindName" runat="server" />
上级分类：<asp:DropDownList ID="dropFather" runat="server" />
排序：<asp:TextBox ID="txtIdDesc" runat="server" Text="0" />
<asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" /> <a href="<%= Url %>">添加新分类</a></p>
