<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ResumeDetail.aspx.cs" Inherits="Job.ResumeDetail" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><asp:Literal ID="litres" runat="server" /></title>
<script type="text/javascript">
// 企业获取联系方式：Main.ashx ResumeContact，答复显示在联系方式处
function OnLXLoad(status, user_id, com_id, res_ID) {
    var x = new XMLHttpRequest();
    x.open("POST", "/Ashx/Main.ashx?MainTy=ResumeContact", true);
    x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
    x.onreadystatechange = function () { if (x.readyState == 4) document.getElementById("LitLianXi").innerHTML = x.responseText; };
    x.send("status=" + encodeURIComponent(status) + "&user_id=" + encodeURIComponent(user_id) + "&res_ID=" + encodeURIComponent(res_ID));
}
</script>
</head>
<body>
<form id="form1" runat="server">
<div><a href="/">首页</a> | <a href="/Resume/Index.aspx">最新简历</a> | <a href="/AdvanceSearch.aspx">高级搜索</a></div>
<div><asp:ImageButton ID="btns" runat="server" AlternateText="加入人才库" OnClick="btns_Click1" /> <asp:ImageButton ID="btnms" runat="server" AlternateText="邀请面试" OnClick="btnms_Click" /> <asp:ImageButton ID="btnExport" runat="server" AlternateText="导出Word" OnClick="btnExport_Click" /></div>
<asp:Literal ID="LitTop" runat="server" />
<h3>基本信息</h3>
<asp:Image ID="img_Photo" runat="server" AlternateText="照片" />
<asp:Literal ID="LitUserInfo" runat="server" />
<h3>求职意向</h3>
<asp:Literal ID="LitJob" runat="server" />
<div id="zwpj" runat="server"><h3>自我评价</h3><asp:Literal ID="LitGoal" runat="server" /></div>
<div id="jybj" runat="server"><h3>教育背景</h3><asp:Literal ID="LitEdu" runat="server" /></div>
<div id="gzjj" runat="server"><h3>工作经历</h3><asp:Literal ID="LitWork" runat="server" /></div>
<div id="yynn" runat="server"><h3>语言能力</h3><asp:Literal ID="LitLan" runat="server" /></div>
<div id="zyjn" runat="server"><h3>专业技能</h3><asp:Literal ID="LitSkill" runat="server" /></div>
<a name="slx"></a><h3 id="bt" runat="server">联系方式</h3>
<asp:Label ID="LitLianXi" runat="server" />
</form>
</body>
</html>
