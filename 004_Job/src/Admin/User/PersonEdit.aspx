<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PersonEdit.aspx.cs" Inherits="Job.Admin.User.PersonEdit" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>个人资料</title></head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<h3>个人资料</h3> <a href="Person_List.aspx">个人会员</a> <asp:LinkButton ID="likSave" runat="server" OnClick="BtnSave_Click">保存</asp:LinkButton>
<p>姓名：<asp:TextBox ID="txtName" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtName" ErrorMessage="请填写姓名" /></p>
<p>性别：<asp:RadioButton ID="rdbSex1" runat="server" GroupName="sex" Text="男" /> <asp:RadioButton ID="rdbSex2" runat="server" GroupName="sex" Text="女" /></p>
<p>婚姻状况：<asp:DropDownList ID="ddlHYZK" runat="server" /></p>
<p>出生日期：<asp:TextBox ID="txtBirthday" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtBirthday" ErrorMessage="请填写出生日期" /></p>
<p>身高：<asp:TextBox ID="txtHight" runat="server" /></p>
<p>国籍：<asp:TextBox ID="txtCountry" runat="server" /></p>
<p>民族：<asp:DropDownList ID="ddlMinZu" runat="server" /></p>
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<p>居住地：<asp:DropDownList ID="ddlJuZhu1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlJuZhu1_SelectedIndexChanged" /> <asp:DropDownList ID="ddlJuZhu2" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="ddlJuZhu2" ErrorMessage="请选择居住地" /></p>
</ContentTemplate></asp:UpdatePanel>
<asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate>
<p>户口所在地：<asp:DropDownList ID="ddlHuKoSuoZaiDi1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlHuKoSuoZaiDi1_SelectedIndexChanged" /> <asp:DropDownList ID="ddlHuKoSuoZaiDi2" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="ddlHuKoSuoZaiDi2" ErrorMessage="请选择户口所在地" /></p>
</ContentTemplate></asp:UpdatePanel>
<p>证件：<asp:DropDownList ID="ddlShenFenZheng" runat="server" /> <asp:TextBox ID="txtShenFenZheng" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtShenFenZheng" ValidationExpression="\w{6,20}" ErrorMessage="证件号码格式不正确" /></p>
<p>政治面貌：<asp:DropDownList ID="ddlZhengZhiMianMao" runat="server" /></p>
<p>教育程度：<asp:DropDownList ID="ddlJiaoYuChengDu" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="ddlJiaoYuChengDu" ErrorMessage="请选择教育程度" /></p>
<p>毕业时间：<asp:TextBox ID="txtGraduationTime" runat="server" /></p>
<p>电子邮箱：<asp:TextBox ID="txtEmail" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtEmail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="邮箱格式不正确" /></p>
<p>联系方式：<asp:DropDownList ID="ddlLianXi1" runat="server" /> <asp:TextBox ID="txtLianXi1" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtLianXi1" ErrorMessage="请填写联系电话" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txtLianXi1" ValidationExpression="[\d-]{7,20}" ErrorMessage="电话格式不正确" /></p>
<p>其他联系方式：<asp:DropDownList ID="ddlLianXi2" runat="server" /> <asp:TextBox ID="txtLianXi2" runat="server" /> <asp:DropDownList ID="ddlLianXi3" runat="server" /> <asp:TextBox ID="txtLianXi3" runat="server" /></p>
<p>邮编：<asp:TextBox ID="txtPost" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator4" runat="server" ControlToValidate="txtPost" ValidationExpression="\d{6}" ErrorMessage="邮编为6位数字" /></p>
<p>通讯地址：<asp:TextBox ID="txtTongXunDiZhi" runat="server" /></p>
<p>个人主页：<asp:TextBox ID="txtZhuYe" runat="server" /></p>
<p><asp:Button ID="BtnSave" runat="server" Text="保存" OnClick="BtnSave_Click" /> <asp:Button ID="btnCancel" runat="server" Text="返回" CausesValidation="false" OnClientClick="location='Person_List.aspx';return false;" /></p>
</form>
</body>
</html>
