<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ResumeInfo.aspx.cs" Inherits="Job.Ashx.Resume.ResumeInfo" %>
