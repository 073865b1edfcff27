<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Personal_Management.aspx.cs" Inherits="Job.Personal.Personal_Management" %>
<%@ Register Src="~/Personal/UserControl/Top.ascx" TagName="Top" TagPrefix="uc" %>
<%@ Register Src="~/Personal/UserControl/Bottom.ascx" TagName="Bottom" TagPrefix="uc" %>
<%@ Register Src="~/Personal/UserControl/Index_Account.ascx" TagName="Index_Account" TagPrefix="uc" %>
<%@ Register Src="~/Personal/UserControl/Index_Resume.ascx" TagName="Index_Resume" TagPrefix="uc" %>
<%@ Register Src="~/Personal/UserControl/Index_Newest.ascx" TagName="Index_Newest" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>个人会员中心</title></head>
<body>
<uc:Top ID="Top1" runat="server" />
<uc:Index_Account ID="Account1" runat="server" />
<uc:Index_Resume ID="Resume1" runat="server" />
<h4>面试邀请 <a href="Personal_Interview.aspx">更多</a></h4>
<%= Interview() %>
<h4>职位收藏 <a href="Personal_JobFavorite.aspx">更多</a></h4>
<%= FavoriteInfo() %>
<h4>应聘记录 <a href="Personal_JobAppList.aspx">更多</a></h4>
<%= ApplyInfo() %>
<uc:Index_Newest ID="Newest1" runat="server" />
<uc:Bottom ID="Bottom1" runat="server" />
</body>
</html>
