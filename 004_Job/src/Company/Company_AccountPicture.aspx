<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Company_AccountPicture.cs" Inherits="Job.Company.Company_AccountPicture" %>
<%@ Register Src="~/Company/UserControl/Top.ascx" TagName="Top" TagPrefix="uc" %>
<%@ Register Src="~/Company/UserControl/Bottom.ascx" TagName="Bottom" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>企业标志</title></head>
<body>
<form id="form1" runat="server">
<uc:Top ID="Head" runat="server" />
<h3>企业标志</h3>
<p><img id="imgPhoto" runat="server" alt="企业标志" /></p>
<p><input type="file" id="fileLogo" accept="image/gif,image/jpeg,image/png" /> <input type="button" value="上传" onclick="upload()" /> <span id="msg" style="color:red"></span></p>
<p>支持GIF、JPG、PNG格式的图片，大小不超过300K。</p>
<uc:Bottom ID="btom" runat="server" />
</form>
<script type="text/javascript">
function upload() {
    var file = document.getElementById("fileLogo").files[0];
    if (!file) return;
    var data = new FormData();
    data.append("fileLogo", file);
    var x = new XMLHttpRequest();
    x.open("POST", "ComLogoUpLoad.aspx");
    x.onload = function () {
        var r = JSON.parse(x.responseText);
        if (r.message == "ok") document.getElementById("imgPhoto").src = r.pic;
        document.getElementById("msg").innerHTML = r.message == "ok" ? "上传成功" : r.message == "errorlen" ? "图片不能超过300K" : "请上传GIF、JPG或PNG格式的图片";
    };
    x.send(data);
}
</script>
</body>
</html>
