<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AdvanceSearch.aspx.cs" Inherits="Job.AdvanceSearch" %>
<%@ Register Src="~/WebTop.ascx" TagName="WebTop" TagPrefix="uc" %>
<%@ Register Src="~/WebFoot.ascx" TagName="WebFoot" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>高级搜索</title>
<script type="text/javascript">
function ajax(method, url, body, done) {
    var x = new XMLHttpRequest();
    x.open(method, url, true);
    if (body) x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
    x.onreadystatechange = function () { if (x.readyState == 4 && x.status == 200) done(JSON.parse(x.responseText)); };
    x.send(body);
}
function fill(sel, list, idKey, nameKey, keep) {
    sel.options.length = keep;
    for (var i = 0; i < list.length; i++) sel.options.add(new Option(list[i][nameKey], list[i][idKey]));
    sel.style.display = "";
}
// 职位类别（CommonRequest.aspx jobVocational），part 为 "Job" 或 "Per"
function showJobs(part) {
    ajax("GET", "/Ashx/Comm/CommonRequest.aspx?ver=jobVocational", null, function (list) { fill(document.getElementById("selJob" + part), list, "job_id", "job_name", 0); });
}
// 找工作：职位（Main.ashx JobSort）可多选，选中的编号以逗号连接
function jobChanged(sel) {
    document.getElementById("hidindustry").value = sel.value;
    document.getElementById("hidJobSort0").value = "0";
    var box = document.getElementById("sortJob");
    box.innerHTML = "";
    if (sel.value == "1") return;
    ajax("POST", "/Ashx/Main.ashx?MainTy=JobSort", "jobid=" + sel.value, function (r) {
        for (var i = 0; i < r.list.length; i++) {
            var l = document.createElement("label"), c = document.createElement("input");
            c.type = "checkbox"; c.value = r.list[i].sort_ID; c.onclick = sortsChanged;
            l.appendChild(c); l.appendChild(document.createTextNode(r.list[i].sort_Name + " "));
            box.appendChild(l);
        }
    });
}
function sortsChanged() {
    var ids = "", boxes = document.getElementById("sortJob").getElementsByTagName("input");
    for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) ids += boxes[i].value + ",";
    document.getElementById("hidJobSort0").value = ids == "" ? "0" : ids;
}
// 找人才：职位（CommonRequest.aspx jobSort）
function perChanged(sel) {
    document.getElementById("hidper").value = sel.value;
    document.getElementById("hidpersort").value = "0";
    var s = document.getElementById("sortPer");
    s.options.length = 1;
    if (sel.value == "1") return;
    ajax("GET", "/Ashx/Comm/CommonRequest.aspx?ver=jobSort&pid=" + sel.value, null, function (list) { fill(s, list, "sort_id", "sort_name", 1); });
}
</script>
</head>
<body>
<form id="form1" runat="server">
<uc:WebTop ID="Head1" runat="server" />
<h2>找工作</h2>
<div>职位类别：<input type="button" id="drpJob" runat="server" value="选择职位类别" onclick="showJobs('Job')" />
<select id="selJobJob" style="display:none" onchange="jobChanged(this)"></select>
<span id="sortJob"></span>
<input type="hidden" id="hidindustry" runat="server" value="1" /><input type="hidden" id="hidJobSort0" runat="server" value="0" /></div>
<div>行业：<asp:DropDownList ID="drpTrade0" runat="server" /></div>
<div>关键字：<asp:TextBox ID="txtSearchR" runat="server" /></div>
<div>学历：<asp:DropDownList ID="drpQua" runat="server" /> 经验：<asp:DropDownList ID="drpExp" runat="server" /> 薪资：<asp:DropDownList ID="drpMoney" runat="server" /></div>
<div>发布日期：<asp:DropDownList ID="drpDate" runat="server">
<asp:ListItem Value="0" Text="不限" /><asp:ListItem Value="1" Text="一天内" /><asp:ListItem Value="2" Text="两天内" /><asp:ListItem Value="3" Text="三天内" /><asp:ListItem Value="4" Text="一周内" />
<asp:ListItem Value="5" Text="两周内" /><asp:ListItem Value="6" Text="一个月内" /><asp:ListItem Value="7" Text="两个月内" /><asp:ListItem Value="8" Text="三个月内" />
</asp:DropDownList></div>
<div>工作性质：<asp:RadioButtonList ID="radJN" runat="server" DataTextField="jn_Name" DataValueField="jn_ID" RepeatDirection="Horizontal" RepeatLayout="Flow" /></div>
<div><asp:ImageButton ID="ImageButton1" runat="server" AlternateText="搜索职位" OnClick="ImageButton1_Click" /></div>
<h2>找人才</h2>
<div>职位类别：<input type="button" id="drpJobper0" runat="server" value="选择职位类别" onclick="showJobs('Per')" />
<select id="selJobPer" style="display:none" onchange="perChanged(this)"></select>
<select id="sortPer" onchange="document.getElementById('hidpersort').value=this.value"><option value="0">不限</option></select>
<input type="hidden" id="hidper" runat="server" value="1" /><input type="hidden" id="hidpersort" runat="server" value="0" /></div>
<div>行业：<asp:DropDownList ID="drpTrade" runat="server" /></div>
<div>关键字：<asp:TextBox ID="txtSearch" runat="server" /></div>
<div><asp:ImageButton ID="ImageButton2" runat="server" AlternateText="搜索简历" OnClick="ImageButton2_Click" /></div>
<uc:WebFoot ID="Buttom1" runat="server" />
</form>
</body>
</html>
