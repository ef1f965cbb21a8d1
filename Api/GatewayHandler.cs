/*
 * Routes a POST to /api/{class}/{method} by reflection. ProcessRequest checks the path shape and
 * the verb, finds a public class in the business layer's channel namespaces, its Common class or
 * AustraliaPost, then picks a method by name. The body is parsed once into a JToken and the
 * request headers are copied into an HttpRequestHeaders; Bind fills each parameter from these,
 * Create builds the instance from query-string IDs, and Write serializes whatever comes back.
 * Exceptions thrown inside the invoked method become 500, other failures in the try become 400.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Threading.Tasks;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Api
{
    /// <summary>
    /// POST /api/{class}/{method}: creates the channel class of the business layer (or of this web layer), binds the JSON body to the method's
    /// parameters, calls it and writes its result as JSON
    /// </summary>
    public class GatewayHandler : IHttpHandler
    {
        /// <summary>
        /// Resolved once through Common's type, so every request searches the same assembly.
        /// </summary>
        private static readonly Assembly BusinessLayer = typeof(BussinessLayer.Common).Assembly;

        public bool IsReusable
        {
            get { return true; }
        }

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "application/json";
            // "/api/Foo/Bar/" trims to "api/Foo/Bar" and gives three parts; any other count is a
            // 404.
            string[] parts = context.Request.Path.Trim('/').Split('/');
            if (parts.Length != 3 || !parts[0].Equals("api", StringComparison.OrdinalIgnoreCase))
            {
                Write(context, 404, new { Message = "Use POST /api/{class}/{method}" });
                return;
            }
            if (context.Request.HttpMethod != "POST")
            {
                context.Response.AppendHeader("Allow", "POST");
                Write(context, 405, new { Message = "Use POST /api/{class}/{method}" });
                return;
            }
            // Matching ignores case and takes the first hit, so business-layer types come before
            // the web layer's AustraliaPost.
            Type channel = BusinessLayer.GetExportedTypes().Where(t => t.Namespace == "BussinessLayer.Channels" || t.Namespace == "BusinessLayer.Channel" || t == typeof(BussinessLayer.Common)).Concat(new[] { typeof(AustraliaPost) }).FirstOrDefault(t => t.Name.Equals(parts[1], StringComparison.OrdinalIgnoreCase) && t.IsClass);
            if (channel == null)
            {
                Write(context, 404, new { Message = "No class " + parts[1] });
                return;
            }
            JToken body;
            using (StreamReader reader = new StreamReader(context.Request.InputStream))
            {
                string text = reader.ReadToEnd();
                // An empty body becomes an empty object, so methods with no parameters or only
                // optional ones still bind.
                body = string.IsNullOrWhiteSpace(text) ? new JObject() : JToken.Parse(text);
            }
            HttpRequestHeaders headers = RequestHeaders(context.Request);
            // Overloads are ranked by exact-case name, then Bindable's score, then parameter
            // count; with body {"a":1,"b":2}, M(a) scores 1 and M(a,b) scores 2, so M(a,b) is
            // called.
            MethodInfo method = channel.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly)
                .Where(m => !m.IsSpecialName && m.Name.Equals(parts[2], StringComparison.OrdinalIgnoreCase))
                .OrderByDescending(m => m.Name == parts[2]).ThenByDescending(m => Bindable(m, body)).ThenByDescending(m => m.GetParameters().Length).FirstOrDefault();
            if (method == null)
            {
                Write(context, 404, new { Message = "No method " + parts[2] + " in " + channel.Name });
                return;
            }
            try
            {
                // Static methods are invoked without building an instance.
                object instance = method.IsStatic ? null : Create(channel, context.Request.QueryString);
                // The headers parameter is left out here, so M(order, headers) still counts as
                // having one body parameter and gets the whole body.
                ParameterInfo[] bodyParameters = method.GetParameters().Where(p => !IsHeaders(p)).ToArray();
                object[] arguments = method.GetParameters().Select(p => Bind(p, bodyParameters, body, headers)).ToArray();
                object result = method.Invoke(instance, arguments);
                // A returned Task is waited on synchronously, and for Task<T> its Result property
                // gives the value to write.
                Task task = result as Task;
                if (task != null)
                {
                    task.Wait();
                    PropertyInfo taskResult = task.GetType().GetProperty("Result");
                    result = taskResult == null ? null : taskResult.GetValue(task);
                }
                Write(context, 200, result);
            }
            catch (Exception ex) when (ex is TargetInvocationException || ex is AggregateException)
            {
                // Reflection and Wait wrap the method's own exception, so its inner exception is
                // what gets reported.
                Write(context, 500, new { Message = ex.InnerException.Message, Type = ex.InnerException.GetType().FullName });
            }
            catch (Exception ex)
            {
                // Covers failures outside the invoked method, such as a JSON value that cannot
                // convert to a parameter type.
                Write(context, 400, new { Message = ex.Message, Type = ex.GetType().FullName });
            }
        }

        /// <summary>
        /// The (int, int) constructor is used only when both query values parse;
        /// ?EnterprisePartnerID=5&amp;CacheManagerID=2 gives new X(5, 2), otherwise the
        /// parameterless constructor is called.
        /// </summary>
        private static object Create(Type channel, System.Collections.Specialized.NameValueCollection query)
        {
            int enterprisePartnerId, cacheManagerId;
            ConstructorInfo partnerConstructor = channel.GetConstructor(new[] { typeof(int), typeof(int) });
            if (partnerConstructor != null && int.TryParse(query["EnterprisePartnerID"], out enterprisePartnerId) && int.TryParse(query["CacheManagerID"], out cacheManagerId))
            {
                return partnerConstructor.Invoke(new object[] { enterprisePartnerId, cacheManagerId });
            }
            return Activator.CreateInstance(channel);
        }

        private static bool IsHeaders(ParameterInfo parameter)
        {
            // A parameter receives the headers when typed HttpRequestHeaders, or typed object and
            // named "headers".
            return parameter.ParameterType == typeof(HttpRequestHeaders)
                || (parameter.ParameterType == typeof(object) && parameter.Name.Equals("headers", StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Scores 1 for at most one body parameter, 2 when the body is an object naming every
        /// required parameter (ignoring case), and 0 otherwise.
        /// </summary>
        private static int Bindable(MethodInfo method, JToken body)
        {
            ParameterInfo[] parameters = method.GetParameters().Where(p => !IsHeaders(p)).ToArray();
            if (parameters.Length <= 1)
            {
                return 1;
            }
            JObject properties = body as JObject;
            return properties != null && parameters.All(p => p.IsOptional || properties.Properties().Any(j => j.Name.Equals(p.Name, StringComparison.OrdinalIgnoreCase))) ? 2 : 0;
        }

        private static object Bind(ParameterInfo parameter, ParameterInfo[] bodyParameters, JToken body, HttpRequestHeaders headers)
        {
            if (IsHeaders(parameter))
            {
                return headers;
            }
            JToken value = body;
            JObject named = body as JObject;
            Type plain = Nullable.GetUnderlyingType(parameter.ParameterType) ?? parameter.ParameterType;
            // With several body parameters, or a string or primitive one and an object body, the
            // value is looked up by parameter name; otherwise the whole body goes to the single
            // parameter, as with BookReturn's request.
            if (bodyParameters.Length > 1 || (named != null && (plain == typeof(string) || plain.IsPrimitive)))
            {
                JProperty property = named == null ? null : named.Properties().FirstOrDefault(j => j.Name.Equals(parameter.Name, StringComparison.OrdinalIgnoreCase));
                if (property == null && parameter.IsOptional)
                {
                    return parameter.DefaultValue;
                }
                value = property == null ? null : property.Value;
            }
            // A missing value or JSON null gives the type's default, such as 0 for int or null for
            // a reference type.
            if (value == null || value.Type == JTokenType.Null)
            {
                return parameter.ParameterType.IsValueType ? Activator.CreateInstance(parameter.ParameterType) : null;
            }
            // Parameters typed object receive the raw JToken.
            return parameter.ParameterType == typeof(object) ? value : value.ToObject(parameter.ParameterType);
        }

        private static HttpRequestHeaders RequestHeaders(HttpRequest request)
        {
            // HttpRequestHeaders has no public constructor, so a fresh HttpRequestMessage supplies
            // one; TryAddWithoutValidation skips typed parsing.
            HttpRequestHeaders headers = new HttpRequestMessage().Headers;
            foreach (string name in request.Headers.AllKeys)
            {
                headers.TryAddWithoutValidation(name, request.Headers[name]);
            }
            return headers;
        }

        private static void Write(HttpContext context, int status, object result)
        {
            context.Response.StatusCode = status;
            // A string that already parses as JSON, such as the carrier's answer from BookReturn,
            // is written unchanged; any other string is serialized and so gains quotes.
            string text = result as string;
            if (text != null)
            {
                try
                {
                    JToken.Parse(text);
                    context.Response.Write(text);
                    return;
                }
                catch (JsonReaderException)
                {
                }
            }
            context.Response.Write(JsonConvert.SerializeObject(result));
        }
    }
}
