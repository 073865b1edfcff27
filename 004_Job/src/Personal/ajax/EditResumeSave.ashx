<%@ WebHandler Language="C#" CodeBehind="EditResumeSave.cs" Class="Job.Personal.ajax.EditResumeSave" %>
