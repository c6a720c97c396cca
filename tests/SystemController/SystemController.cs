// Test controller, for the missing MedicalManage.Controller.System
using System.Web.Http;
using Mvc = System.Web.Mvc;

namespace MedicalManage.Controller.System
{
    /// <summary>
    /// Under the api/{controller}/{action} route these actions answer at api/System/Version and
    /// api/System/Echo, and Echo binds name from the query string.
    /// </summary>
    public class SystemController : ApiController
    {
        /// <summary>系统版本</summary>
        [HttpGet, Mvc.AllowAnonymous]
        public SystemInfo Version() => new SystemInfo { Name = "MedicalManage" };

        /// <summary>回显名称</summary>
        [HttpGet]
        public SystemInfo Echo(string name) => new SystemInfo { Name = name };
    }

    public class SystemInfo
    {
        public string Name { get; set; }
    }
}
