<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Personal_Login.aspx.cs" Inherits="Job.Personal.Personal_Login" %>
<%@ Register Src="~/Company/UserControl/Bottom.ascx" TagName="Bottom" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>个人会员登录</title></head>
<body>
<h3>个人会员登录</h3>
<form id="loginForm" onsubmit="return login();">
<p>用户名：<input type="text" name="txtUsername" id="txtUsername" /></p>
<p>密　码：<input type="password" name="txtPassword" id="txtPassword" /></p>
<p><input type="checkbox" name="chk" id="chk" value="true" /><label for="chk">记住我</label></p>
<p><input type="submit" value="登录" /> <span id="loginMsg"></span></p>
<p><a href="Personal_Register.aspx">免费注册</a> | <a href="/PassWordGet.aspx">忘记密码</a></p>
</form>
<uc:Bottom ID="buttomn" runat="server" />
<script type="text/javascript">
function login() {
    var f = document.getElementById("loginForm");
    var body = "txtUsername=" + encodeURIComponent(f.txtUsername.value) + "&txtPassword=" + encodeURIComponent(f.txtPassword.value) + "&chk=" + (f.chk.checked ? "true" : "false");
    var x = new XMLHttpRequest();
    x.onreadystatechange = function () {
        if (x.readyState != 4) return;
        if (x.responseText == "ok") {
            var m = /[?&]url=([^&]*)/.exec(location.search);
            location.href = m ? decodeURIComponent(m[1]) : "Personal_Management.aspx";
        } else document.getElementById("loginMsg").innerHTML = x.responseText;
    };
    x.open("POST", "/Ashx/UserLogin.aspx?ver=personalLogin", true);
    x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
    x.send(body);
    return false;
}
</script>
</body>
</html>
