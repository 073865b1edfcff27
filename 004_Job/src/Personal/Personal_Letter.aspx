<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Personal_Letter.aspx.cs" Inherits="Job.Personal.Personal_Letter" %>
<%@ Register Src="~/head.ascx" TagName="Head" TagPrefix="uc" %>
<%@ Register Src="~/Buttom.ascx" TagName="Buttom" TagPrefix="uc" %>
<%@ Register Src="~/Personal/Personal_LeftManagement.ascx" TagName="LeftManagement" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>求职信</title></head>
<body>
<form id="form1" runat="server">
<uc:Head ID="Head2" runat="server" />
<uc:LeftManagement ID="Personal_LeftManagement1" runat="server" />
<div><%= AdPersonal %></div>
<h3>我的求职信（共 <asp:Label ID="labCount" runat="server" /> 封）</h3>
<table>
<tr><th>标题</th><th>时间</th><th>操作</th></tr>
<asp:Repeater ID="rptLetter" runat="server">
<ItemTemplate><tr><td><%# Eval("jl_Title") %></td><td><%# Eval("jl_Time") %></td><td><a href="Personal_Letter.aspx?action=update&amp;jl_ID=<%# Eval("jl_ID") %>">修改</a> <a href="Personal_Letter.aspx?action=delete&amp;jl_ID=<%# Eval("jl_ID") %>" onclick="return confirm('确定删除吗？')">删除</a></td></tr></ItemTemplate>
</asp:Repeater>
</table>
<h3><asp:Label ID="labLetter" runat="server" />求职信</h3>
<p>标题：<asp:TextBox ID="txtTitle" runat="server" MaxLength="50" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtTitle" ErrorMessage="请填写标题" Display="Dynamic" /></p>
<p>内容：<asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" Rows="10" Columns="60" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtContent" ErrorMessage="请填写内容" Display="Dynamic" /></p>
<p><asp:ImageButton ID="ImageButton1" runat="server" AlternateText="保存" OnClick="ImageButton1_Click" /></p>
<uc:Buttom ID="Buttom1" runat="server" />
</form>
</body>
</html>
