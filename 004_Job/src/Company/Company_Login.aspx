<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Company_Login.aspx.cs" Inherits="Job.Company.Company_Login" %>
<%@ Register Src="~/Company/UserControl/Bottom.ascx" TagName="Bottom" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>企业会员登录</title></head>
<body>
<form id="form1" onsubmit="login(); return false;">
<h3>企业会员登录</h3>
<p>用户名：<input type="text" id="txtUsername" required /></p>
<p>密　码：<input type="password" id="txtPassword" required /></p>
<p><input type="submit" value="登录" /> <span id="msg" style="color:red"></span></p>
<p><a href="Company_Register.aspx">免费注册企业会员</a> | <a href="/PassWordGet.aspx">忘记密码</a></p>
</form>
<uc:Bottom ID="buttonn" runat="server" />
<script type="text/javascript">
function $(id) { return document.getElementById(id); }
function login() {
    var x = new XMLHttpRequest();
    x.open("POST", "/Ashx/UserLogin.aspx");
    x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
    x.onload = function () {
        var url = /[?&]url=([^&]*)/.exec(location.search);
        if (x.responseText == "ok") location.href = url ? decodeURIComponent(url[1]) : "Company_Management1.aspx";
        else $("msg").innerHTML = x.responseText;
    };
    x.send("ver=companyLogin&txtUsername=" + encodeURIComponent($("txtUsername").value) + "&txtPassword=" + encodeURIComponent($("txtPassword").value));
}
</script>
</body>
</html>
