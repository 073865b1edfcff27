<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Recruit_List.aspx.cs" Inherits="Job.Admin.User.Recruit_List" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>招聘信息</title></head>
<body>
<form id="form1" runat="server">
<h3>招聘信息</h3>
<p>关键字：<asp:TextBox ID="txtSearch" runat="server" /> <asp:LinkButton ID="linkSearch" runat="server" OnClick="linkSearch_Click">搜索</asp:LinkButton>
<asp:LinkButton ID="linkDel1" runat="server" OnClick="linkDel_Click" OnClientClick="return confirm('确定删除选中的职位吗?');">删除选中</asp:LinkButton>
<asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton1_Click">刷新选中</asp:LinkButton>
<asp:LinkButton ID="LinkBaiJob" runat="server" OnClick="LinkBaiJob_Click">生成搜索XML</asp:LinkButton></p>
<asp:GridView ID="GvRecruit" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="CheckSingle" runat="server" /><asp:HiddenField ID="hidid" runat="server" Value='<%# Eval("rel_ID") %>' /><asp:HiddenField ID="hidid1" runat="server" Value='<%# Eval("user_ID") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="职位名称"><ItemTemplate><a href="CopyRecruitEdit.aspx?rid=<%# Eval("user_ID") %>&amp;rel_ID=<%# Eval("rel_ID") %>"><%# Eval("rel_Name") %></a></ItemTemplate></asp:TemplateField>
<asp:BoundField HeaderText="企业名称" DataField="com_Name" />
<asp:BoundField HeaderText="刷新时间" DataField="rel_EditTime" />
<asp:BoundField HeaderText="截止日期" DataField="rel_EndTime" />
<asp:TemplateField HeaderText="状态"><ItemTemplate><%# Eval("IsLock").ToString() == "1" ? "暂停" : "正常" %></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<webdiyer:AspNetPager ID="PageAspx" runat="server" PageSize="20" OnPageChanged="PageAspx_PageChanged" />
<asp:LinkButton ID="linkDel" runat="server" OnClick="linkDel_Click" OnClientClick="return confirm('确定删除选中的职位吗?');">删除选中</asp:LinkButton>
</form>
</body>
</html>
