<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CopyRecruitEdit.aspx.cs" Inherits="Job.Admin.User.RecruitEdit" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>修改职位</title></head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<h3>修改职位</h3> <a href="Recruit_List.aspx">招聘信息</a> <asp:LinkButton ID="likSave" runat="server" OnClick="BtnSave_Click">保存</asp:LinkButton>
<p>职位名称：<asp:TextBox ID="txtName" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtName" ErrorMessage="请填写职位名称" /></p>
<p>企业名称：<asp:TextBox ID="txtComName" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtComName" ErrorMessage="请填写企业名称" /></p>
<asp:UpdatePanel ID="UpdatePanel4" runat="server"><ContentTemplate>
<p>职位类别：<asp:DropDownList ID="drpJob" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpJob_SelectedIndexChanged" /> <asp:DropDownList ID="drpJobSort" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="drpJobSort" ErrorMessage="请选择职位类别" /></p>
</ContentTemplate></asp:UpdatePanel>
<p>工作性质：<asp:RadioButtonList ID="radWorkNature" runat="server" DataTextField="jn_Name" DataValueField="jn_ID" RepeatDirection="Horizontal" RepeatLayout="Flow" /></p>
<p>截止日期：<input type="text" id="txtEndTime" runat="server" /></p>
<p>招聘人数：<asp:TextBox ID="txtNumber" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txtNumber" ValidationExpression="\d+" ErrorMessage="请填写数字" /></p>
<p>职位描述：<asp:TextBox ID="txtDes" runat="server" TextMode="MultiLine" /></p>
<p>月薪：<asp:DropDownList ID="drpMoney" runat="server" /></p>
<p>福利待遇：<asp:TextBox ID="txtDeal" runat="server" /></p>
<p>工作经验：<asp:DropDownList ID="drpExp" runat="server" /></p>
<p>学历：<asp:DropDownList ID="drpQua" runat="server" /></p>
<p>年龄：<input type="text" id="txtAge" runat="server" />~<input type="text" id="txtAge1" runat="server" /></p>
<p>语言：<asp:DropDownList ID="drpLan" runat="server" /> <asp:DropDownList ID="drpLq" runat="server" /></p>
<p>其他要求：<asp:TextBox ID="txtRest" runat="server" TextMode="MultiLine" /></p>
<p>联系电话：<asp:Label ID="labPhone" runat="server" /> 电子邮箱：<asp:Label ID="labEmail" runat="server" /></p>
<p><asp:Button ID="BtnSave" runat="server" Text="保存" OnClick="BtnSave_Click" /> <asp:Button ID="btnCancel" runat="server" Text="返回" CausesValidation="false" OnClientClick="location='Recruit_List.aspx';return false;" /></p>
</form>
</body>
</html>
