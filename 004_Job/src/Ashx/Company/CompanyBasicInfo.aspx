<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CompanyBasicInfo.aspx.cs" Inherits="Job.Ashx.Company.CompanyBasicInfo" %>
