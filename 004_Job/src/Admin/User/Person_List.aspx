<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="User_List.aspx.cs" Inherits="Job.Admin.User.Person_List" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>个人会员</title></head>
<body>
<form id="form1" runat="server">
<h3>个人会员</h3>
<p>关键字：<asp:TextBox ID="txtSearch" runat="server" /> <asp:LinkButton ID="linkSearch" runat="server" OnClick="linkSearch_Click">搜索</asp:LinkButton>
<asp:LinkButton ID="linPassRes" runat="server" OnClick="linPassRes_Click" OnClientClick="return confirm('确定重置选中会员的密码吗?');">重置密码</asp:LinkButton>
<asp:LinkButton ID="linkDel1" runat="server" OnClick="linkDel_Click" OnClientClick="return confirm('确定删除选中的会员吗?');">删除选中</asp:LinkButton></p>
<asp:GridView ID="GvPersonal" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="CheckSingle" runat="server" /><asp:HiddenField ID="hidid" runat="server" Value='<%# Eval("user_ID") %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField HeaderText="用户名" DataField="user_Name" />
<asp:TemplateField HeaderText="姓名"><ItemTemplate><a href="PersonEdit.aspx?pid=<%# Eval("user_ID") %>"><%# Eval("ub_name") %></a></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="性别"><ItemTemplate><%# Eval("ub_Sex").ToString() == "0" ? "男" : "女" %></ItemTemplate></asp:TemplateField>
<asp:BoundField HeaderText="出生日期" DataField="ub_Birthday" DataFormatString="{0:yyyy-MM-dd}" />
<asp:BoundField HeaderText="注册时间" DataField="user_RegistTime" />
<asp:TemplateField HeaderText="锁定"><ItemTemplate><%# Eval("User_IsLock").ToString() == "1" ? "已锁定" : "正常" %></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<webdiyer:AspNetPager ID="PageAspx" runat="server" PageSize="20" OnPageChanged="PageAspx_PageChanged" />
<asp:LinkButton ID="linkDel" runat="server" OnClick="linkDel_Click" OnClientClick="return confirm('确定删除选中的会员吗?');">删除选中</asp:LinkButton>
</form>
</body>
</html>
