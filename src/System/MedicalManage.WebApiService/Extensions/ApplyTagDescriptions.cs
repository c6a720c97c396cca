/*
 * Swagger document filter that sets the document's tag list to a fixed set of group names, each
 * with a Chinese caption. The list does not depend on the discovered APIs. Both the schema
 * registry and the API explorer are passed in but not consulted.
 */
using Swashbuckle.Swagger;
using System.Collections.Generic;
using System.Web.Http.Description;

namespace MedicalManage.WebApiService.Extensions
{
    /// <summary>
    /// A tag's description only shows for operations grouped under exactly that name. To give a new
    /// controller group a caption, add a Tag here whose name matches the group.
    /// </summary>
    public class ApplyTagDescriptions : IDocumentFilter
    {
        public void Apply(SwaggerDocument swaggerDoc, SchemaRegistry schemaRegistry, IApiExplorer apiExplorer)
        {
            // Assigning a new list replaces any tags already on the document rather than merging
            // with them. Entries keep the order written here. Operations grouped under a name
            // missing from this list still appear, but without a description.
            swaggerDoc.tags = new List<Tag>
            {
                new Tag {name = "System", description = "系统信息"},
                new Tag {name = "BaseInfo", description = "基本信息"},
                new Tag {name = "CardInfo", description = "卡管信息（诊疗卡、健康卡）"},
                new Tag {name = "Registration", description = "挂号信息"},
                new Tag {name = "Appointment", description = "预约挂号"},
                new Tag {name = "Payment", description = "缴费"},
                new Tag {name = "Inhospital", description = "住院"},
                new Tag {name = "Leavehospital", description = "出院"},
                new Tag {name = "Laboratory", description = "检查、检验"},
                new Tag {name = "Clinic", description = "门诊清单"},
                new Tag {name = "Case", description = "门诊病例"},
                new Tag {name = "Invoice", description = "发票"},
                new Tag {name = "Bills", description = "对账"},
                new Tag {name = "HealthCheckup", description = "体检"},
                new Tag {name = "Other", description = "其它"},
                new Tag {name = "HosInfo", description = "信息查询"},
                
                new Tag {name = "HealthCardBackEnd", description = "居民健康卡发卡机（后台管理）"},
                new Tag {name = "HealthCard", description = "居民健康卡发卡机"},
                new Tag {name = "TerminalBackend", description = "自助终端后台管理"},
				new Tag {name = "QRPay", description = "二维码支付"},
				new Tag {name = "AliFacePay", description = "支付宝刷脸支付"},
                new Tag {name = "QROrder", description = "二维码交易订单"},
				new Tag {name = "VirtualCard", description = "虚拟电子卡"}
            };
        }
    }
}
