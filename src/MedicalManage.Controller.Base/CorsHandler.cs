/*
 * Answers CORS preflight requests itself and stamps every response with a wildcard allowed origin.
 * An OPTIONS request that carries an Origin header never reaches the inner handlers; it gets an
 * empty 200 that lists the allowed methods. All other requests pass through unchanged apart from
 * the added origin header.
 */
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace MedicalManage.Controller.Base
{
    /// <summary>
    /// 跨域配置：应答预检请求，所有响应加上Access-Control-Allow-Origin
    /// </summary>
    public class CorsHandler : DelegatingHandler
    {
        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var preflight = request.Method == HttpMethod.Options && request.Headers.Contains("Origin");
            var response = preflight ? new HttpResponseMessage(HttpStatusCode.OK) : await base.SendAsync(request, cancellationToken);
            if (preflight)
            {
                response.Headers.Add("Access-Control-Allow-Methods", "GET, POST, PUT, DELETE, OPTIONS");
                // Whatever headers the browser asked to send are echoed back as allowed, so any
                // custom request header is accepted.
                if (request.Headers.TryGetValues("Access-Control-Request-Headers", out var headers))
                {
                    response.Headers.Add("Access-Control-Allow-Headers", headers);
                }
            }
            response.Headers.Add("Access-Control-Allow-Origin", "*");
            return response;
        }
    }
}
