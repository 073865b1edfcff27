<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ZpEdit.aspx.cs" Inherits="Job.Admin.Recruitment.ZpEdit" ValidateRequest="false" %>
<%@ Register Assembly="FredCK.FCKeditorV2" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>招聘会编辑</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<h3>招聘会编辑</h3> <a href="ZpManage.aspx">招聘会列表</a> <asp:LinkButton ID="likSave" runat="server" OnClick="BtnSave_Click">保存</asp:LinkButton>
<p>标题：<asp:TextBox ID="txtTitle" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtTitle" ErrorMessage="请填写标题" /></p>
<p>分类：<asp:DropDownList ID="dropType" runat="server" /> <a href="ZpType.aspx">分类管理</a></p>
<p>举办时间：<input type="text" id="txtDate" runat="server" /></p>
<p>举办地址：<asp:TextBox ID="txtAddress" runat="server" /></p>
<p>乘车路线：<textarea id="txtBus" runat="server"></textarea></p>
<p>图片：<asp:FileUpload ID="FileUpload1" runat="server" /> <asp:Button ID="Button1" runat="server" Text="上传" CausesValidation="false" OnClick="Button1_Click" /> <asp:Label ID="Label1" runat="server" /></p>
<p>内容：<FCKeditorV2:FCKeditor ID="FCKeditor1" runat="server" /></p>
<p><asp:CheckBox ID="checkTop" runat="server" Text="置顶" /> <asp:CheckBox ID="checkFlash" runat="server" Text="幻灯显示" /></p>
<p>浏览次数：<asp:TextBox ID="txtCount" runat="server" Text="0" /></p>
<p><asp:Button ID="BtnSave" runat="server" Text="保存" OnClick="BtnSave_Click" /> <asp:Button ID="btnCancel" runat="server" Text="取消" CausesValidation="false" OnClientClick="location='ZpManage.aspx';return false;" /></p>
</form>
</body>
</html>
