<%@ Application Inherits="MedicalManage.WebApiService.LORLERIX.WebApiApplication" Language="C#" %>
