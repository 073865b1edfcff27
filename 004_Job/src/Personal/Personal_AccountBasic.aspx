<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Personal_AccountBasic.aspx.cs" Inherits="Job.Personal.Personal_AccountBasic" %>
<%@ Register Src="~/Personal/UserControl/Top.ascx" TagName="Top" TagPrefix="uc" %>
<%@ Register Src="~/Personal/UserControl/Bottom.ascx" TagName="Bottom" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>基本信息</title></head>
<body>
<uc:Top ID="Top1" runat="server" />
<h3>基本信息</h3>
<form id="formBasicInfo" runat="server" onsubmit="return saveBasic();">
<%= strbasehtml %>
<p><input type="submit" value="保存" /> <span id="saveMsg"></span></p>
</form>
<uc:Bottom ID="Bottom1" runat="server" />
<script type="text/javascript">
var f = document.getElementById("formBasicInfo");
function loadArea(pid, sel) {
    sel.options.length = 1;
    if (pid == "") return;
    var x = new XMLHttpRequest();
    x.onreadystatechange = function () {
        if (x.readyState != 4) return;
        var list = JSON.parse(x.responseText);
        for (var i = 0; i < list.length; i++) sel.options.add(new Option(list[i].city_Name, list[i].city_ID));
    };
    x.open("GET", "/Ashx/Comm/CommonRequest.aspx?ver=verArea&pid=" + encodeURIComponent(pid), true);
    x.send();
}
["accountArea", "currentArea"].forEach(function (a) {
    f[a + "S"].onchange = function () { loadArea(this.value, f[a + "C"]); f[a + "X"].options.length = 1; };
    f[a + "C"].onchange = function () { loadArea(this.value, f[a + "X"]); };
});
function saveBasic() {
    var names = ["UserName", "UserSex", "Marriage", "UserBirthday", "UserHight", "Countrylevel", "currentAreaS", "currentAreaC", "currentAreaX",
        "accountAreaS", "accountAreaC", "accountAreaX", "IdcardType", "IdcardCode", "Education", "GraduationTime", "PoliticalFace",
        "Mobilehones", "Telephone", "PostCode", "AddressInfo"];
    var body = "operation=editBasicInfo";
    for (var i = 0; i < names.length; i++) body += "&" + names[i] + "=" + encodeURIComponent(f[names[i]].value);
    var x = new XMLHttpRequest();
    x.onreadystatechange = function () {
        if (x.readyState == 4) document.getElementById("saveMsg").innerHTML = x.responseText == "True" ? "保存成功" : "保存失败";
    };
    x.open("POST", "/Personal/ajax/PersonalAjax.ashx", true);
    x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
    x.send(body);
    return false;
}
</script>
</body>
</html>
