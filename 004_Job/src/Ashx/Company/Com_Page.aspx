<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Com_Page.cs" Inherits="Job.Ashx.Company.Com_Page" %>
