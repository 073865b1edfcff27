<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MemberConfig.aspx.cs" Inherits="Job.Admin.User.MemberConfig" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>会员等级设置</title></head>
<body>
<form id="form1" runat="server">
<h3>会员等级设置</h3>
<asp:GridView ID="GvCompanyConfig" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:TemplateField HeaderText="编号"><ItemTemplate><%# Eval("ID") %><asp:HiddenField ID="hidid" runat="server" Value='<%# Eval("ID") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="会员等级"><ItemTemplate><asp:TextBox ID="txt1" runat="server" Text='<%# Eval("UserType") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="费用"><ItemTemplate><asp:TextBox ID="txt2" runat="server" Text='<%# Eval("UserPay") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="发布职位数"><ItemTemplate><asp:TextBox ID="txt3" runat="server" Text='<%# Eval("ReleaseJobs") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="简历浏览数"><ItemTemplate><asp:TextBox ID="txt4" runat="server" Text='<%# Eval("ResumeBrowse") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="人才库容量"><ItemTemplate><asp:TextBox ID="txt5" runat="server" Text='<%# Eval("TalentPool") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="面试邀请数"><ItemTemplate><asp:TextBox ID="txt6" runat="server" Text='<%# Eval("Interview") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="简历下载数"><ItemTemplate><asp:TextBox ID="txt7" runat="server" Text='<%# Eval("ResumeDown") %>' /></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<asp:LinkButton ID="linkSave" runat="server" OnClick="linkSave_Click">保存</asp:LinkButton>
</form>
</body>
</html>
