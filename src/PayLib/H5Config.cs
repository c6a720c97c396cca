/*
 * Lazily deserializes the WeChat H5 payment settings from H5Config.config in the application's
 * base directory and caches them statically, so later calls return the same instance.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace PayLib.Entity.online.H5WeChat
{
    /// <summary>
    /// 微信H5支付配置：商户号、密钥、通知地址、H5场景（站点目录下的H5Config.config）
    /// </summary>
    public class H5Config
    {
        private static H5Config config;

        public string MchId, Key, NotifyUrl, WapUrl, WapName;

        /// <summary>
        /// 读取配置文件，之后的支付推送沿用同一份
        /// </summary>
        public static H5Config readConfig()
        {
            // If opening or deserializing the file throws, nothing is cached, and the next call
            // reads the file again.
            if (config == null)
            {
                using (var stream = File.OpenRead(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "H5Config.config")))
                {
                    config = (H5Config)new XmlSerializer(typeof(H5Config)).Deserialize(stream);
                }
            }
            return config;
        }
    }
}
