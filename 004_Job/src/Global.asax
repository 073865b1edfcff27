<%@ Application CodeBehind="Global.asax.cs" Inherits="Job.Global" Language="C#" %>
