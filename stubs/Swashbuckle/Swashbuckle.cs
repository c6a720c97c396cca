// Stand-in for Swashbuckle.Core (no registry serves it): Swagger 2.0 docs and a swagger-ui-dist page, only what the site uses.
using Newtonsoft.Json;
using Swashbuckle.Swagger;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Description;
using System.Xml.Linq;

namespace Swashbuckle.Swagger
{
    public interface IOperationFilter { void Apply(Operation operation, SchemaRegistry schemaRegistry, ApiDescription apiDescription); }
    public interface IDocumentFilter { void Apply(SwaggerDocument swaggerDoc, SchemaRegistry schemaRegistry, IApiExplorer apiExplorer); }
    public class SchemaRegistry { }
    public class Tag { public string name, description; }
    public class Parameter { public string name, @in, description, type; public bool required; }
    public class Operation { public string[] tags; public string summary; public IList<Parameter> parameters; public object responses = new Dictionary<int, object> { [200] = new { description = "OK" } }; }
    public class SwaggerDocument { public string swagger = "2.0"; public object info, securityDefinitions, paths; public IList<Tag> tags; }
}

namespace Swashbuckle.Application
{
    public class SecurityScheme : Dictionary<string, object>
    {
        SecurityScheme Set(string key, object value) { this[key] = value; return this; }
        public SecurityScheme Description(string description) => Set("description", description);
        public SecurityScheme Name(string name) => Set("name", name);
        public SecurityScheme In(string @in) => Set("in", @in);
        public SecurityScheme Flow(string flow) => Set("flow", flow);
        public SecurityScheme AuthorizationUrl(string url) => Set("authorizationUrl", url);
        public SecurityScheme Scopes(Action<IDictionary<string, string>> configure) { var scopes = new Dictionary<string, string>(); configure(scopes); return Set("scopes", scopes); }
    }

    public class SwaggerDocsConfig
    {
        internal string version;
        object info;
        Dictionary<string, SecurityScheme> schemes = new Dictionary<string, SecurityScheme>();
        List<string> xmlPaths = new List<string>();
        List<object> filters = new List<object>();

        public void SingleApiVersion(string version, string title) { this.version = version; info = new { version, title }; }
        public SecurityScheme ApiKey(string name) => schemes[name] = new SecurityScheme { ["type"] = "apiKey" };
        public SecurityScheme OAuth2(string name) => schemes[name] = new SecurityScheme { ["type"] = "oauth2" };
        public void IncludeXmlComments(string path) => xmlPaths.Add(path);
        public void OperationFilter<T>() where T : IOperationFilter, new() => filters.Add(new T());
        public void DocumentFilter<T>() where T : IDocumentFilter, new() => filters.Add(new T());

        internal SwaggerDocument Build(IApiExplorer explorer)
        {
            // A listed XML comments file that does not exist is skipped in this stub, whereas real
            // Swashbuckle fails when it loads a missing file.
            var summaries = xmlPaths.Where(File.Exists).SelectMany(p => XDocument.Load(p).Descendants("member"))
                .ToLookup(m => (string)m.Attribute("name"), m => m.Element("summary")?.Value.Trim());
            Func<ApiDescription, Operation> operation = api =>
            {
                var method = ((ReflectedHttpActionDescriptor)api.ActionDescriptor).MethodInfo;
                var types = string.Join(",", method.GetParameters().Select(p => p.ParameterType.FullName));
                // Every parameter is typed string and placed only in query or body, only the
                // summary text is read, and responses hold just a 200 OK; real Swashbuckle derives
                // types and schemas from the action signature.
                var result = new Operation
                {
                    tags = new[] { api.ActionDescriptor.ControllerDescriptor.ControllerName },
                    summary = summaries["M:" + method.DeclaringType.FullName + "." + method.Name + (types == "" ? "" : "(" + types + ")")].FirstOrDefault(),
                    parameters = api.ParameterDescriptions.Select(p => new Parameter { name = p.Name, @in = p.Source == ApiParameterSource.FromUri ? "query" : "body", required = !p.ParameterDescriptor.IsOptional, type = "string" }).ToList()
                };
                foreach (var filter in filters.OfType<IOperationFilter>()) filter.Apply(result, null, api);
                return result;
            };
            var doc = new SwaggerDocument
            {
                info = info,
                securityDefinitions = schemes,
                paths = explorer.ApiDescriptions.GroupBy(api => "/" + api.RelativePath.Split('?')[0]).ToDictionary(g => g.Key, g => g.ToDictionary(api => api.HttpMethod.Method.ToLower(), operation))
            };
            foreach (var filter in filters.OfType<IDocumentFilter>()) filter.Apply(doc, null, explorer);
            return doc;
        }
    }

    public class SwaggerUiConfig
    {
        string title, oauth2;
        internal Dictionary<string, Assembly> scripts = new Dictionary<string, Assembly>();

        public void DocumentTitle(string title) => this.title = title;
        public void InjectJavaScript(Assembly resourceAssembly, string resourceName) => scripts[resourceName] = resourceAssembly;
        public void EnableOAuth2Support(string clientId, string clientSecret, string realm, string appName, string scopeSeparator, Dictionary<string, string> additionalQueryStringParams)
            => oauth2 = JsonConvert.SerializeObject(new { clientId, clientSecret, realm, appName, scopeSeparator, additionalQueryStringParams });
        // swagger-ui-dist's Authorize dialog offers the apiKey scheme
        public void EnableApiKeySupport(string name, string apiKeyIn) { }

        /// <summary>
        /// The page loads swagger-ui from the site's node_modules through relative paths, so those
        /// files must be deployed; real Swashbuckle serves swagger-ui from resources embedded in
        /// its own assembly.
        /// </summary>
        internal string Page(string version) => "<!DOCTYPE html><meta charset=\"utf-8\"><title>" + title + "</title><link rel=\"stylesheet\" href=\"../../node_modules/swagger-ui-dist/swagger-ui.css\">"
            + "<div id=\"swagger-ui\"></div><script src=\"../../node_modules/swagger-ui-dist/swagger-ui-bundle.js\"></script>"
            + "<script>SwaggerUIBundle({ url: '../docs/" + version + "', dom_id: '#swagger-ui' })"
            + ".initOAuth(" + oauth2 + ");</script>" + string.Concat(scripts.Keys.Select(name => "<script src=\"ext/" + name + "\"></script>"));
    }

    // swagger/docs/{apiVersion}, swagger/ui/index (swagger-ui-dist from the site's node_modules) and swagger/ui/ext/{script}
    public class SwaggerEnabledConfiguration : HttpMessageHandler
    {
        internal SwaggerDocsConfig docs;
        internal IApiExplorer explorer;
        SwaggerUiConfig ui;

        public void EnableSwaggerUi(Action<SwaggerUiConfig> configure) => configure(ui = new SwaggerUiConfig());

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var path = (string)request.GetRouteData().Values["path"];
            var script = path.Replace("ui/ext/", "");
            var settings = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore };
            // Any path under docs/ returns the one document, whatever version it names, while real
            // Swashbuckle answers 404 for an unknown API version.
            var content = path.StartsWith("docs/") ? new StringContent(JsonConvert.SerializeObject(docs.Build(explorer), settings), Encoding.UTF8, "application/json")
                : path == "ui/index" ? new StringContent(ui.Page(docs.version), Encoding.UTF8, "text/html")
                : ui.scripts.ContainsKey(script) ? new StreamContent(ui.scripts[script].GetManifestResourceStream(script)) : (HttpContent)null;
            return Task.FromResult(content == null ? new HttpResponseMessage(HttpStatusCode.NotFound) : new HttpResponseMessage { Content = content });
        }
    }

    public static class HttpConfigurationExtensions
    {
        public static SwaggerEnabledConfiguration EnableSwagger(this HttpConfiguration config, Action<SwaggerDocsConfig> configure)
        {
            var docs = new SwaggerDocsConfig();
            configure(docs);
            var handler = new SwaggerEnabledConfiguration { docs = docs, explorer = config.Services.GetApiExplorer() };
            config.Routes.MapHttpRoute("swagger", "swagger/{*path}", null, null, handler);
            return handler;
        }
    }
}
