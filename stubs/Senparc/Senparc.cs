// Stand-in for the Senparc WeChat SDK (no registry serves it): keeps Web.config's settings as global ones, sends nothing.
using System;
using System.Configuration;
using Senparc.CO2NET.RegisterServices;
using Senparc.Weixin.Entities;

namespace Senparc.CO2NET
{
    public class SenparcSetting
    {
        public bool UseAbsoluteExpiration;
        public string DefaultCacheNamespace = ConfigurationManager.AppSettings["DefaultCacheNamespace"];

        public static SenparcSetting BuildFromWebConfig(bool useAbsoluteExpiration) => new SenparcSetting { UseAbsoluteExpiration = useAbsoluteExpiration };
    }

    public static class Config
    {
        public static SenparcSetting SenparcSetting;
        public static SenparcWeixinSetting SenparcWeixinSetting;

        /// <summary>
        /// In this stub the call returns the register service unchanged and ignores both
        /// cache-strategy arguments; Senparc's own method uses them to register extension cache
        /// strategies.
        /// </summary>
        public static IRegisterService UseSenparcGlobal(this IRegisterService registerService, bool autoScanExtensionCacheStrategies, Func<object> extensionCacheStrategiesFunc) => registerService;
    }
}

namespace Senparc.CO2NET.RegisterServices
{
    public interface IRegisterService { }

    public class RegisterService : IRegisterService
    {
        public static RegisterService Start(SenparcSetting senparcSetting)
        {
            Config.SenparcSetting = senparcSetting;
            return new RegisterService();
        }
    }
}

namespace Senparc.Weixin.Entities
{
    public class SenparcWeixinSetting
    {
        public string WeixinAppId = ConfigurationManager.AppSettings["WeixinAppId"], WeixinAppSecret = ConfigurationManager.AppSettings["WeixinAppSecret"];

        public static SenparcWeixinSetting BuildFromWebConfig(bool useAbsoluteExpiration) => new SenparcWeixinSetting();
    }
}

namespace Senparc.Weixin
{
    public static class WeixinRegister
    {
        public static void UseSenparcWeixin(IRegisterService registerService, SenparcWeixinSetting senparcWeixinSetting, CO2NET.SenparcSetting senparcSetting)
            => CO2NET.Config.SenparcWeixinSetting = senparcWeixinSetting;
    }
}
