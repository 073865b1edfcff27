<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Personal_AccountPicture.aspx.cs" Inherits="Job.Personal.Personal_AccountPicture" %>
<%@ Register Src="~/Personal/UserControl/Top.ascx" TagName="Top" TagPrefix="uc" %>
<%@ Register Src="~/Personal/UserControl/Bottom.ascx" TagName="Bottom" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>我的照片</title></head>
<body>
<uc:Top ID="Top1" runat="server" />
<h3>我的照片</h3>
<form id="form1" runat="server" enctype="multipart/form-data">
<p><asp:Image ID="img_Photo" runat="server" AlternateText="个人照片" Width="120" /></p>
<p>选择照片：<asp:FileUpload ID="FileUpload_Movie" runat="server" /> <asp:LinkButton ID="btupload" runat="server" Text="上传" OnClick="btupload_Click" /></p>
<p>支持GIF、JPG、PNG格式，大小不超过300K。</p>
<p><asp:CheckBox ID="chkIsOpen" runat="server" Text="公开照片" /> <asp:LinkButton ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click1" /> <asp:Label ID="labMeg" runat="server" /></p>
</form>
<uc:Bottom ID="Bottom1" runat="server" />
</body>
</html>
