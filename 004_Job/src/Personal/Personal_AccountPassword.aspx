<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Personal_AccountPassword.aspx.cs" Inherits="Job.Personal.Personal_AccountPassword" %>
<%@ Register Src="~/Personal/UserControl/Top.ascx" TagName="Top" TagPrefix="uc" %>
<%@ Register Src="~/Personal/UserControl/Bottom.ascx" TagName="Bottom" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>修改密码</title></head>
<body>
<uc:Top ID="Top1" runat="server" />
<h3>修改密码</h3>
<form id="formEditPwd" runat="server" onsubmit="return checkPwd();">
<p>原 密 码：<input type="password" id="txtOldPwd" runat="server" /></p>
<p>新 密 码：<input type="password" id="txtNewPwd" runat="server" /></p>
<p>确认密码：<input type="password" id="txtNewPwd2" /></p>
<p><asp:Button ID="btnSave" runat="server" Text="修改" OnClick="btnSave_Click" /></p>
</form>
<uc:Bottom ID="Bottom1" runat="server" />
<script type="text/javascript">
function checkPwd() {
    var p = document.getElementById("txtNewPwd").value;
    if (p == "" || p != document.getElementById("txtNewPwd2").value) { alert("两次输入的新密码不一致!"); return false; }
    return true;
}
</script>
</body>
</html>
