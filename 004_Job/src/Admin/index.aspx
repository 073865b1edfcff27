<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Index.aspx.cs" Inherits="Job.Admin.Index" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>后台管理</title></head>
<frameset rows="60,*">
<frame name="top" src="ManageTop.aspx" />
<frameset cols="200,*">
<frame name="left" src="ManageLeft.aspx" />
<frame name="main" src="Right.aspx" />
</frameset>
</frameset>
</html>
