<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Job_JobDetail.aspx.cs" Inherits="Job.Job.Job_JobDetail" %>
<%@ Register Src="~/UserControl/ComSearchTop.ascx" TagName="ComSearchTop" TagPrefix="uc" %>
<%@ Register Src="~/WebFoot.ascx" TagName="WebFoot" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= HttpUtility.HtmlEncode(dtRel.Rows[0]["rel_Name"].ToString()) %> - <%= HttpUtility.HtmlEncode(dtcom.Rows[0]["com_Name"].ToString()) %></title></head>
<body>
<uc:ComSearchTop ID="headtop" runat="server" />
<h2><%= HttpUtility.HtmlEncode(dtRel.Rows[0]["rel_Name"].ToString()) %></h2>
<div><a href="/Job/Job_CompanyDetail_<%= dtcom.Rows[0]["com_ID"] %>.html"><%= HttpUtility.HtmlEncode(dtcom.Rows[0]["com_Name"].ToString()) %></a></div>
<ul>
<li>职位类别：<%= dtRel.Rows[0]["sort_Name"] %></li>
<li>工作性质：<%= dtRel.Rows[0]["jn_Name"] %></li>
<li>工作地点：<%= cityW %></li>
<li>招聘人数：<%= HttpUtility.HtmlEncode(dtRel.Rows[0]["rel_Number"].ToString()) %></li>
<li>学历要求：<%= dtRel.Rows[0]["qua_Name"] %></li>
<li>工作经验：<%= dtRel.Rows[0]["exp_Name"] %></li>
<li>年龄要求：<%= HttpUtility.HtmlEncode(dtRel.Rows[0]["age"].ToString()) %></li>
<li>语言要求：<%= dtRel.Rows[0]["lan_Name"] %> <%= dtRel.Rows[0]["lq_Name"] %></li>
<li>薪资待遇：<%= dtRel.Rows[0]["money_Name"] %></li>
<li>福利：<%= HttpUtility.HtmlEncode(dtRel.Rows[0]["rel_Deal"].ToString()) %></li>
<li>发布日期：<%= string.Format("{0:yyyy-MM-dd}", dtRel.Rows[0]["rel_EditTime"]) %></li>
<li>截止日期：<%= string.Format("{0:yyyy-MM-dd}", dtRel.Rows[0]["rel_EndTime"]) %></li>
</ul>
<h3>职位描述</h3>
<div><%= dtRel.Rows[0]["rel_Description"] %></div>
<div><%= dtRel.Rows[0]["rel_Rest"] %></div>
<div><a id="btnApplication" runat="server">申请该职位</a> <a href="javascript:void(0)" onclick="saveJob()">收藏职位</a></div>
<h3>联系方式</h3>
<div id="_postion_contact_" runat="server"></div>
<h3>公司简介</h3>
<ul>
<li>公司规模：<%= dtcom.Rows[0]["size_Name"] %></li>
<li>公司性质：<%= dtcom.Rows[0]["pro_Name"] %></li>
<li>所属行业：<%= dtcom.Rows[0]["trade_Name"] %></li>
<li>所在地区：<%= city %></li>
</ul>
<div><%= dtcom.Rows[0]["com_Info"] %></div>
<h3>该公司的其他职位</h3>
<ul><%= GetJob() %></ul>
<h3>推荐给好友</h3>
<p>您的名字：<input type="text" id="recName" /> 好友邮箱：<input type="text" id="recEmail" /> 验证码：<input type="text" id="recCode" size="4" /> <img src="/CheckCode.aspx" alt="验证码" onclick="this.src='/CheckCode.aspx?'+Math.random()" /> <input type="button" value="推荐" onclick="recommend()" /></p>
<script type="text/javascript">
function post(url, data, done) { var x = new XMLHttpRequest(); x.open('POST', url, true); x.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded'); x.onload = function () { done(x.responseText); }; x.send(data); }
function saveJob() { post('/Ashx/Job/JobInfo.aspx', 'ver=jFavorites&cuser_ID=<%= dtcom.Rows[0]["User_ID"] %>&rel_ID=<%= rel_ID %>', function (t) { alert(t == 'ok' ? '收藏成功!' : '请先登录个人会员!'); }); }
function recommend() {
  var v = function (id) { return encodeURIComponent(document.getElementById(id).value); };
  post('/Ashx/Mail.aspx', 'ver=recommendYouFriends&code=' + v('recCode') + '&email=' + encodeURIComponent(v('recEmail')) + '&username=' + v('recName') + '&info=' + encodeURIComponent(encodeURIComponent('<a href="' + location.href + '">' + document.title + '</a>')), function (t) { alert(t == 'ok' ? '推荐成功!' : t); });
}
</script>
<uc:WebFoot ID="buttomfoot" runat="server" />
</body>
</html>
