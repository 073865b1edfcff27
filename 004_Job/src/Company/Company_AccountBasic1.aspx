<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Company_AccountBasic1.aspx.cs" Inherits="Job.Company.Company_AccountBasic1" %>
<%@ Register Src="~/Company/UserControl/Top.ascx" TagName="Top" TagPrefix="uc" %>
<%@ Register Src="~/Company/UserControl/Bottom.ascx" TagName="Bottom" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>企业资料</title></head>
<body>
<form id="form1" runat="server">
<uc:Top ID="Head" runat="server" />
<h3>企业资料</h3>
<p>用户名：<%= txtUserName %>　公司名称：<%= txtCompanyName %></p>
<p>公司性质：<span id="spCompanyPorperty" runat="server"></span><input type="hidden" id="hidCompanyPorperty" runat="server" />
<select id="selPorperty" onchange="pick(this, 'hidCompanyPorperty', 'spCompanyPorperty')"><option value="">更改</option></select></p>
<p>所属行业：<span id="spCalling" runat="server"></span><input type="hidden" id="hidCalling" runat="server" />
<select id="selCalling" onchange="pick(this, 'hidCalling', 'spCalling')"><option value="">更改</option></select></p>
<p>公司规模：<select id="selSize" runat="server"></select></p>
<p>所在地区：<select id="selArea" runat="server" onchange="loadArea('selArea', 'selArea1', 'selArea2')"></select>
<select id="selArea1" runat="server" onchange="loadArea('selArea1', 'selArea2')"></select>
<select id="selArea2" runat="server"></select></p>
<p>详细地址：<input type="text" id="txtAddress" runat="server" maxlength="200" /></p>
<p>乘车路线：<input type="text" id="txtBus" runat="server" maxlength="200" /></p>
<p>公司网址：<input type="text" id="txtHomePage" runat="server" maxlength="100" /></p>
<p>公司简介：<br /><textarea id="txtInfo" runat="server" rows="8" cols="60"></textarea></p>
<p>联系人：<input type="text" id="txtLinkPerson" runat="server" maxlength="50" /> <label><input type="checkbox" id="chkLinkPerson" runat="server" />公开</label></p>
<p>联系电话：<input type="text" id="txtLinkPhone" runat="server" maxlength="50" /> <label><input type="checkbox" id="chkLinkPhone" runat="server" />公开</label></p>
<p>其他联系方式：<input type="text" id="txtOther" runat="server" maxlength="100" /></p>
<p>电子邮件：<input type="text" id="txtEmail" runat="server" maxlength="60" /> <label><input type="checkbox" id="chkEmail" runat="server" />公开</label></p>
<p><input type="button" value="保存" onclick="save()" /> <span id="msg" style="color:red"></span></p>
<uc:Bottom ID="btom" runat="server" />
</form>
<script type="text/javascript">
function $(id) { return document.getElementById(id); }
function get(url, done) { var x = new XMLHttpRequest(); x.open("GET", url); x.onload = function () { done(JSON.parse(x.responseText)); }; x.send(); }
function pick(sel, hid, sp) { if (sel.value) { $(hid).value = sel.value; $(sp).innerHTML = sel.options[sel.selectedIndex].text; } }
function loadArea(from, to, clear) {
    $(to).options.length = 1;
    if (clear) $(clear).options.length = 1;
    if ($(from).value) get("/Ashx/Comm/CommonRequest.aspx?ver=verArea&pid=" + $(from).value, function (rows) {
        for (var i = 0; i < rows.length; i++) $(to).add(new Option(rows[i].city_Name, rows[i].city_ID));
    });
}
get("/Ashx/Comm/CommonRequest.aspx?ver=verProperty", function (rows) {
    for (var i = 0; i < rows.length; i++) $("selPorperty").add(new Option(rows[i].pro_Name, rows[i].pro_ID));
});
get("/Ashx/Comm/CommonRequest.aspx?ver=verCalling", function (rows) {
    for (var i = 0; i < rows.length; i++) {
        $("selCalling").add(new Option(rows[i].trade_Name, rows[i].trade_ID));
        for (var j = 0; j < rows[i].data.length; j++) $("selCalling").add(new Option(rows[i].data[j].trade_Name, rows[i].data[j].trade_ID));
    }
});
function save() {
    var f = ["hidCompanyPorperty", "hidCalling", "selSize", "selArea", "selArea1", "selArea2", "txtAddress", "txtBus", "txtHomePage", "txtInfo", "txtLinkPerson", "txtLinkPhone", "txtOther", "txtEmail"];
    var b = "ver=companyBasicSave&chkPe=" + $("chkLinkPerson").checked + "&chkPh=" + $("chkLinkPhone").checked + "&chkEmail=" + $("chkEmail").checked;
    for (var i = 0; i < f.length; i++) b += "&" + f[i] + "=" + encodeURIComponent($(f[i]).value);
    var x = new XMLHttpRequest();
    x.open("POST", "/Ashx/Company/CompanyBasicInfo.aspx");
    x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
    x.onload = function () {
        $("msg").innerHTML = JSON.parse(x.responseText).message == "ok" ? "保存成功" : "保存失败：请填写完整的企业资料，电子邮件不能与其他会员相同";
    };
    x.send(b);
}
</script>
</body>
</html>
