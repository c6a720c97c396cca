/*
 * Swagger operation filter that adds a string Authorization header parameter, described as
 * "Token", to each operation it is given. The parameter is required unless the action itself
 * carries AllowAnonymousAttribute, in which case the header is optional in the Swagger UI.
 */
using Swashbuckle.Swagger;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http.Description;
using System.Web.Mvc;

namespace MedicalManage.WebApiService.Extensions
{
    /// <summary>
    /// 为swagger添加token请求头参数：允许匿名访问的接口设置为非必填
    /// </summary>
    public class AddAuthorizationHeader : IOperationFilter
    {
        public void Apply(Operation operation, SchemaRegistry schemaRegistry, ApiDescription apiDescription)
        {
            if (operation == null) return;
            // A missing parameter list is created first so the Add at the end cannot fail on
            // operations that declare no parameters.
            if (operation.parameters == null)
            {
                operation.parameters = new List<Parameter>();
            }

            var parameter = new Parameter
            {
                description = "Token",
                @in = "header",
                name = "Authorization",
                required = true,
                type = "string"
            };
            if (apiDescription.ActionDescriptor.GetCustomAttributes<AllowAnonymousAttribute>().Any())
            {
                parameter.required = false;
            }

            operation.parameters.Add(parameter);
        }
    }
}
