<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ExportResume.aspx.cs" Inherits="Job.Personal.ExportResume" EnableEventValidation="false" EnableViewState="false" %>
<!DOCTYPE html>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=gb2312" /><title>个人简历</title></head>
<body>
<form id="form1" runat="server">
<asp:Literal ID="LitTop" runat="server" />
<h3>基本信息</h3>
<table border="1" cellpadding="3" cellspacing="0">
<tr><td>姓名：</td><td><asp:Label ID="labName" runat="server" /></td><td>性别：</td><td><asp:Label ID="labSet" runat="server" /></td><td rowspan="5"><asp:ImageButton ID="img_Photo" runat="server" Width="100" Height="120" /></td></tr>
<tr><td>出生日期：</td><td><asp:Label ID="labBirthday" runat="server" /></td><td>婚姻状况：</td><td><asp:Label ID="labhunyi" runat="server" /></td></tr>
<tr><td>国籍：</td><td><asp:Label ID="labguoji" runat="server" /></td><td>民族：</td><td><asp:Label ID="labminzhu" runat="server" /></td></tr>
<tr><td>身高：</td><td><asp:Label ID="labshengao" runat="server" /></td><td>政治面貌：</td><td><asp:Label ID="labzhengzhe" runat="server" /></td></tr>
<tr><td>教育程度：</td><td><asp:Label ID="labjiayu" runat="server" /></td><td>毕业时间：</td><td><asp:Label ID="labbiye" runat="server" /></td></tr>
<tr><td>户籍所在地：</td><td><asp:Label ID="labhuji" runat="server" /></td><td>当前所在地：</td><td colspan="2"><asp:Label ID="labjuzhu" runat="server" /></td></tr>
</table>
<h3>求职意向</h3>
<table border="1" cellpadding="3" cellspacing="0">
<tr><td>现从事行业：</td><td><asp:Label ID="jobhangyie" runat="server" /></td><td>现从事职业：</td><td><asp:Label ID="jobzhiyie" runat="server" /></td></tr>
<tr><td>现职位级别：</td><td><asp:Label ID="jobjibie" runat="server" /></td><td>工作年限：</td><td><asp:Label ID="jobyear" runat="server" /></td></tr>
<tr><td>目前薪水：</td><td><asp:Label ID="jobxinshui" runat="server" /></td><td>海外工作经历：</td><td><asp:Label ID="jobjinli" runat="server" /></td></tr>
<tr><td>期望工作性质：</td><td><asp:Label ID="jobxingzhe" runat="server" /></td><td>期望工作地区：</td><td><asp:Label ID="jobdiqu" runat="server" /></td></tr>
<tr><td>期望从事行业：</td><td><asp:Label ID="jobwanghangyie" runat="server" /></td><td>期望从事职业：</td><td><asp:Label ID="jobwangzhiyie" runat="server" /></td></tr>
<tr><td>期望薪水：</td><td><asp:Label ID="jobwangxinshui" runat="server" /></td><td>到岗时间：</td><td><asp:Label ID="jobdaoshijian" runat="server" /></td></tr>
</table>
<h3>自我评价</h3>
<p><asp:Label ID="labzwpj" runat="server" /></p>
<h3>职业目标</h3>
<p><asp:Label ID="labzymb" runat="server" /></p>
<h3>教育经历</h3>
<%= strEdu %>
<h3>工作经历</h3>
<%= workjy %>
<h3>语言能力</h3>
<%= strLanguage %>
<h3>职业技能</h3>
<p><asp:Label ID="labjileng" runat="server" /></p>
<h3>联系方式</h3>
<table border="1" cellpadding="3" cellspacing="0">
<tr><td>手机：</td><td><asp:Label ID="labPhone" runat="server" /></td><td>电子邮箱：</td><td><asp:Label ID="labEmail" runat="server" /></td></tr>
<tr><td>固定电话：</td><td><asp:Label ID="labTal" runat="server" /></td><td>邮编：</td><td><asp:Label ID="labCode" runat="server" /></td></tr>
<tr><td>地址：</td><td colspan="3"><asp:Label ID="labAddress" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
