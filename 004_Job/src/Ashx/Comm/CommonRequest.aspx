<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CommonRequest.aspx.cs" Inherits="Job.Ashx.Comm.CommonRequest" %>
