<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="EditInfo.aspx.cs" Inherits="Job.Admin.Info.EditInfo" ValidateRequest="false" %>
<%@ Register Assembly="FredCK.FCKeditorV2" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>资讯编辑</title></head>
<body>
<form id="form1" runat="server">
<h3>资讯编辑</h3> <a href="InfoManage.aspx">资讯列表</a> <asp:LinkButton ID="likSave" runat="server" OnClick="BtnSave_Click">保存</asp:LinkButton>
<p>标题：<asp:TextBox ID="txtTitle" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtTitle" ErrorMessage="请填写标题" /></p>
<p>分类：<asp:DropDownList ID="dropType" runat="server" /> <a href="InfoType.aspx">分类管理</a></p>
<p>内容：<FCKeditorV2:FCKeditor ID="FCKeditor1" runat="server" /></p>
<p>来源：<asp:TextBox ID="txtGet" runat="server" /></p>
<p>浏览次数：<asp:TextBox ID="txtCount" runat="server" Text="0" /></p>
<p>发布日期：<input type="text" id="txtDate" runat="server" /></p>
<p><asp:Button ID="BtnSave" runat="server" Text="保存" OnClick="BtnSave_Click" /> <asp:Button ID="btnCancel" runat="server" Text="取消" CausesValidation="false" OnClientClick="location='InfoManage.aspx';return false;" /></p>
</form>
</body>
</html>
