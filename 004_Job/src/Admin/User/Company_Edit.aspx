<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Company_Edit.aspx.cs" Inherits="Job.Admin.User.CompanyEdit" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>企业资料</title></head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<h3>企业资料</h3> <a href="CompanyUser.aspx">企业会员</a> <asp:LinkButton ID="likSave" runat="server" OnClick="BtnSave_Click">保存</asp:LinkButton>
<p>企业名称：<asp:TextBox ID="txtCompany" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtCompany" ErrorMessage="请填写企业名称" /></p>
<p>所属行业：<asp:DropDownList ID="drpTrade" runat="server" /></p>
<p>企业性质：<asp:DropDownList ID="drpPorperty" runat="server" /></p>
<p>企业规模：<asp:DropDownList ID="drpSize" runat="server" /></p>
<p>所在地区：<select id="selArea" runat="server"></select> <select id="selArea1" runat="server"></select> <select id="selArea2" runat="server"></select></p>
<p>企业简介：<asp:TextBox ID="txtInfo" runat="server" TextMode="MultiLine" /></p>
<p>联系人：<asp:TextBox ID="txtPeople" runat="server" /></p>
<p>联系电话：<asp:TextBox ID="txtPhone" runat="server" /></p>
<p>电子邮箱：<asp:TextBox ID="txtEmail" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtEmail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="邮箱格式不正确" /></p>
<p>主页网址：<asp:TextBox ID="txtURL" runat="server" /></p>
<p>联系地址：<asp:TextBox ID="txtAddress" runat="server" /></p>
<p>简历浏览次数：<asp:TextBox ID="txtJL" runat="server" /> / <asp:Label ID="labBr" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtJL" ValidationExpression="\d+" ErrorMessage="请填写数字" /></p>
<p><asp:Button ID="BtnSave" runat="server" Text="保存" OnClick="BtnSave_Click" /> <asp:Button ID="btnCancel" runat="server" Text="返回" CausesValidation="false" OnClientClick="location='CompanyUser.aspx';return false;" /></p>
</form>
</body>
</html>
