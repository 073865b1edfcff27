<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ComLogoUpLoad.aspx.cs" Inherits="Job.Company.ComLogoUpLoad" %>
