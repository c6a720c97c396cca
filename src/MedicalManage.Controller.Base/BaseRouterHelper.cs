/*
 * Adds one Web API route named DefaultApi; with no defaults given, both the controller and the
 * action segment must appear in the URL.
 */
using System.Web.Http;

namespace MedicalManage.Controller.Base
{
    /// <summary>
    /// 路由注册
    /// </summary>
    public static class BaseRouterHelper
    {
        /// <summary>
        /// 注册接口路由：api/{controller}/{action}
        /// </summary>
        public static void Regist(HttpRouteCollection routes)
        {
            routes.MapHttpRoute("DefaultApi", "api/{controller}/{action}");
        }
    }
}
