using MedicalManage.WebApiService.Extensions;
using Swashbuckle.Application;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Web.Http;

namespace MedicalManage.WebApiService
{
    /// <summary>
    /// Swagger配置
    /// </summary>
    public class SwaggerConfig
    {
        /// <summary>
        /// 注册Swagger
        /// </summary>
        public static void Register()
        {
            // Assembly that holds the embedded swagger_lang.js resource injected below.
            var thisAssembly = typeof(SwaggerConfig).Assembly;

            // Adds the swagger routes to the same global configuration that WebApiConfig has
            // already set up.
            GlobalConfiguration.Configuration
                .EnableSwagger(c =>
                {
                    c.SingleApiVersion("v1", "MedicalManage.WebApi");
                    // This scheme sends a header named token. The Authorization parameter added by
                    // AddAuthorizationHeader is a separate header.
                    c.ApiKey("apiKey")
                    .Description("授权token")
                    .Name("token")
                    .In("header");
                    c.OAuth2("oauth2")
                         .Description("OAuth2 Implicit Grant")
                         .Flow("implicit")
                         .AuthorizationUrl("http://petstore.swagger.wordnik.com/api/oauth/dialog")
                         .Scopes(scopes =>
                         {
                             scopes.Add("read", "Read access to protected resources");
                             scopes.Add("write", "Write access to protected resources");
                         });

                    // Summaries come only from the XML files listed in GetXmlCommentsPath.
                    IncludeXmlComments(c);
                    //加入header
                    c.OperationFilter<AddAuthorizationHeader>();
                    // Runs after the operations are built and replaces the document's whole tag
                    // list.
                    c.DocumentFilter<ApplyTagDescriptions>();
                })
             .EnableSwaggerUi(c =>
                {
                    c.DocumentTitle("MedicalManage.WebApi");
                    // An embedded resource name is the default namespace plus the folder path
                    // joined with dots, so moving or renaming the file changes this name.
                    c.InjectJavaScript(thisAssembly, "MedicalManage.WebApiService.Scripts.swaggerui.swagger_lang.js");
                    c.EnableOAuth2Support(
                        clientId: "test-client-id",
                        clientSecret: null,
                        realm: "test-realm",
                        appName: "Swagger UI",
                        scopeSeparator: " ",
                        additionalQueryStringParams: null
                        );
                    // The name and location must match the ApiKey scheme declared above (token,
                    // header).
                    c.EnableApiKeySupport("token", "header");
                });
        }

        /// <summary>
        /// 获取XML路径集合
        /// </summary>
        /// <returns></returns>
        private static List<string> GetXmlCommentsPath()
        {
            // One file per assembly whose comments should appear. Each project must generate XML
            // documentation under this name, or its actions show no summary.
            List<string> pathList = new List<string>();
            // For a web application this is the site root, hence the bin/ prefix on every path.
            string basePath = AppDomain.CurrentDomain.BaseDirectory;
            pathList.Add(Path.Combine(basePath, @"bin/MedicalManage.Interface.Query.XML"));
            pathList.Add(Path.Combine(basePath, @"bin/MedicalManage.Controller.Base.XML"));
            pathList.Add(Path.Combine(basePath, @"bin/MedicalManage.Controller.System.XML"));
            pathList.Add(Path.Combine(basePath, @"bin/MedicalManage.Controller.BaseInfo.XML"));
            pathList.Add(Path.Combine(basePath, @"bin/MedicalManage.Controller.CardInfo.XML"));
            pathList.Add(Path.Combine(basePath, @"bin/MedicalManage.Controller.Registration.XML"));
            pathList.Add(Path.Combine(basePath, @"bin/MedicalManage.Controller.Appointment.XML"));
            pathList.Add(Path.Combine(basePath, @"bin/MedicalManage.Controller.Payment.XML"));
            pathList.Add(Path.Combine(basePath, @"bin/MedicalManage.Controller.Inhospital.XML"));
            pathList.Add(Path.Combine(basePath, @"bin/MedicalManage.Controller.Leavehospital.XML"));
            pathList.Add(Path.Combine(basePath, @"bin/MedicalManage.Controller.Laboratory.XML"));
            pathList.Add(Path.Combine(basePath, @"bin/MedicalManage.Controller.Clinic.XML"));
            pathList.Add(Path.Combine(basePath, @"bin/MedicalManage.Controller.Case.XML"));
            pathList.Add(Path.Combine(basePath, @"bin/MedicalManage.Controller.Invoice.XML"));
            pathList.Add(Path.Combine(basePath, @"bin/MedicalManage.Controller.Bills.XML"));
            pathList.Add(Path.Combine(basePath, @"bin/MedicalManage.Controller.HealthCheckup.XML"));
            pathList.Add(Path.Combine(basePath, @"bin/MedicalManage.Controller.Other.XML"));
            pathList.Add(Path.Combine(basePath, @"bin/MedicalManage.Controller.HealthCard.XML"));
            pathList.Add(Path.Combine(basePath, @"bin/MedicalManage.Controller.Terminal.XML"));
            pathList.Add(Path.Combine(basePath, @"bin/Zalribex.PrivetorService.XML"));
			pathList.Add(Path.Combine(basePath, @"bin/MedicalManage.Controller.QRPay.XML"));
            pathList.Add(Path.Combine(basePath, @"bin/MedicalManage.Controller.VirtualCard.XML"));
            return pathList;
        }

        /// <summary>
        /// 载入XML说明
        /// </summary>
        /// <param name="c"></param>
        private static void IncludeXmlComments(SwaggerDocsConfig c)
        {
            List<string> xmlPathList = GetXmlCommentsPath();
            if (xmlPathList != null && xmlPathList.Count > 0)
            {
                foreach (string xmlPath in xmlPathList)
                {
                    c.IncludeXmlComments(xmlPath);
                }
            }
        }
    }
}
