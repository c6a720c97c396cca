/*
 * Application start-up. Registers MVC areas, Web API routes and formatters, and Swagger. Then it
 * performs the Senparc CO2NET global registration and the WeChat registration from web.config
 * settings, and loads the H5 payment configuration.
 */
using MedicalManage.Controller.Base;
using PayLib.Entity.online.H5WeChat;
using Senparc.CO2NET;
using Senparc.CO2NET.RegisterServices;
using Senparc.Weixin;
using Senparc.Weixin.Entities;
using System.Web;
using System.Web.Http;
using System.Web.Mvc;
using System.Web.Routing;

namespace MedicalManage.WebApiService
{
    /// <summary>
    /// WebApi应用程序启动
    /// </summary>
    public class WebApiApplication : System.Web.HttpApplication
    {
        /// <summary>
        /// ASP.NET calls this once when the application starts, before the first request is served,
        /// so every registration below is in place for all requests.
        /// </summary>
        protected void Application_Start()
        {
            //注册MVC区域(用于视图)
            AreaRegistration.RegisterAllAreas();
            //注册WEBAPI(用于WEBAPI路由)
            WebApiConfig.Register(GlobalConfiguration.Configuration);
            SwaggerConfig.Register();

            //CO2NET 全局注册开始（务必） 
            bool useAbsoluteExpiration = true;
            // The same useAbsoluteExpiration flag feeds both settings builders. This CO2NET
            // registration must come before UseSenparcWeixin, which takes the registerService and
            // senparcSetting built here.
            SenparcSetting senparcSetting = SenparcSetting.BuildFromWebConfig(useAbsoluteExpiration);
            //IRegisterService.Start 简化“CO2NET 全局注册”传参
            IRegisterService registerService = RegisterService
                                              .Start(senparcSetting)//全局参数
                                              .UseSenparcGlobal(false, null);//指定全局唯一ID缓存
            //CO2NET 全局注册结束

            #region 支付相关
            SenparcWeixinSetting senparcWeixinSetting = SenparcWeixinSetting.BuildFromWebConfig(useAbsoluteExpiration);
            //微信全局注册
            Senparc.Weixin.WeixinRegister.UseSenparcWeixin(registerService, senparcWeixinSetting, senparcSetting);

            //读取配置文件，放在此仅仅是为了推送时的保证
            H5Config h5Config = H5Config.readConfig();
            #endregion
        }
    }
}
