<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Resume_hang.ascx.cs" Inherits="Job.Personal.UserControl.Index_Attention" %>
