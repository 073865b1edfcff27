<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Company_AccountPassword.aspx.cs" Inherits="Job.Company.Company_AccountPassword" %>
<%@ Register Src="~/Company/UserControl/Top.ascx" TagName="Top" TagPrefix="uc" %>
<%@ Register Src="~/Company/UserControl/Bottom.ascx" TagName="Bottom" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>修改密码</title></head>
<body>
<form id="form1" runat="server" onsubmit="return check();">
<uc:Top ID="Head" runat="server" />
<h3>修改密码</h3>
<div id="msg" style="color:red"><%= msg %></div>
<p>原密码：<input type="password" name="txtOldPwd" required /></p>
<p>新密码：<input type="password" id="txtNewPwd" name="txtNewPwd" required /></p>
<p>确认新密码：<input type="password" id="txtNewPwd2" required /></p>
<p><input type="submit" value="修改密码" /></p>
<uc:Bottom ID="btom" runat="server" />
</form>
<script type="text/javascript">
function check() {
    if (document.getElementById("txtNewPwd").value == document.getElementById("txtNewPwd2").value) return true;
    document.getElementById("msg").innerHTML = "两次输入的新密码不一致";
    return false;
}
</script>
</body>
</html>
