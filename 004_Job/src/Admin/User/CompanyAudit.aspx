<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="companyAudit.aspx.cs" Inherits="Job.Admin.User.CompanyAudit" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>企业审核</title>
<script type="text/javascript">
function comAudit(uid) {
    var x = new XMLHttpRequest();
    x.open("POST", "/Admin/Ajax/AdminSys.ashx?ty=ComAudit", false);
    x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
    x.send("uid=" + uid);
    location.href = location.href;
}
</script>
</head>
<body>
<form id="form1" runat="server">
<h3>企业审核</h3>
<p>关键字：<asp:TextBox ID="txtSearch" runat="server" /> <asp:LinkButton ID="linkSearch" runat="server" OnClick="linkSearch_Click">搜索</asp:LinkButton>
<asp:LinkButton ID="linkDel1" runat="server" OnClick="linkDel_Click" OnClientClick="return confirm('确定删除选中的会员吗?');">删除选中</asp:LinkButton></p>
<asp:GridView ID="GvCompany" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="CheckSingle" runat="server" /><asp:HiddenField ID="hidid" runat="server" Value='<%# Eval("user_ID") %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField HeaderText="用户名" DataField="user_Name" />
<asp:TemplateField HeaderText="企业名称"><ItemTemplate><a href="Company_Edit.aspx?cid=<%# Eval("user_ID") %>"><%# Eval("com_name") %></a></ItemTemplate></asp:TemplateField>
<asp:BoundField HeaderText="联系人" DataField="com_People" />
<asp:BoundField HeaderText="注册时间" DataField="user_RegistTime" />
<asp:TemplateField HeaderText="审核"><ItemTemplate>未审核 <a href="javascript:comAudit(<%# Eval("user_ID") %>)">通过审核</a></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<webdiyer:AspNetPager ID="PageAspx" runat="server" PageSize="20" OnPageChanged="PageAspx_PageChanged" />
<asp:LinkButton ID="linkDel" runat="server" OnClick="linkDel_Click" OnClientClick="return confirm('确定删除选中的会员吗?');">删除选中</asp:LinkButton>
</form>
</body>
</html>
