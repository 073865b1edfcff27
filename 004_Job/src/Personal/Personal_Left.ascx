<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Personal_Left.ascx.cs" Inherits="Job.Personal.Personal_Left" %>
<div class="left"><asp:Literal ID="litLeftImage" runat="server" /></div>
