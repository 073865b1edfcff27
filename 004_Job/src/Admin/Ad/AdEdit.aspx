<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AdEdit.aspx.cs" Inherits="Job.Admin.Ad.AdEdit" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>广告编辑</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<h3>广告编辑</h3> <a href="AdManage.aspx">广告列表</a>
<p>广告名称：<asp:TextBox ID="txtAdName" runat="server" /></p>
<p>客户名称：<asp:TextBox ID="txtCusName" runat="server" /></p>
<p>客户电话：<asp:TextBox ID="txtCusPhone" runat="server" /></p>
<p>链接地址：<asp:TextBox ID="txtHttp" runat="server" /></p>
<p>广告图片：<asp:FileUpload ID="FileUpload1" runat="server" /> <asp:Button ID="Button1" runat="server" Text="上传" OnClick="Button1_Click" /> <asp:Label ID="labimg" runat="server" /> <asp:Label ID="labinfo" runat="server" /></p>
<p>到期日期：<input type="text" id="txtDate" runat="server" /></p>
<p>状态：<asp:RadioButtonList ID="rdoStatus" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="1">启用</asp:ListItem><asp:ListItem Value="0">停用</asp:ListItem></asp:RadioButtonList></p>
<p>广告位置：<asp:RadioButtonList ID="rdoAlign" runat="server" RepeatLayout="Flow" /></p>
<p>备注：<asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" /></p>
<p><asp:Button ID="BtnSave" runat="server" Text="保存" OnClick="BtnSave_Click" /> <asp:Button ID="btnCancel" runat="server" Text="取消" OnClick="btnCancel_Click" /></p>
</form>
</body>
</html>
