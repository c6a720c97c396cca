/*
 * Configures the Web API pipeline: a CORS message handler, routes via BaseRouterHelper, and
 * CustomXmlFormatter in place of the built-in XML formatter.
 */
using MedicalManage.Controller.Base;
using System.Web.Http;

namespace MedicalManage.WebApiService
{
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            config.MessageHandlers.Add(new CorsHandler());//跨域配置

            //路由注册
            BaseRouterHelper.Regist(config.Routes);
            
            //修改输出的xml格式                   
            config.Formatters.XmlFormatter.UseXmlSerializer = true;
            config.Formatters.Add(new CustomXmlFormatter());
            // After this removal, XML responses come from CustomXmlFormatter.
            config.Formatters.Remove(config.Formatters.XmlFormatter);
        }
    }
}
