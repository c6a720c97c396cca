<%@ Application Inherits="MedicalManage.WebApiService.WebApiApplication" Language="C#" %>
