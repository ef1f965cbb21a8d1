/*
 * Helpers that reach the running gateway over HTTP. Post sends a JSON body by POST and returns the
 * raw reply, Call parses that reply as JSON, Records reads one table from a second service, and
 * Unique adds a short random suffix to names. Both base URLs come from environment variables, with
 * local defaults.
 */
using System;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BussinessLayer.Tests
{
    /// <summary>
    /// calls the started gateway (scripts/start) the way a client does
    /// </summary>
    public static class Gateway
    {
        public static readonly string Url = Environment.GetEnvironmentVariable("GATEWAY_URL") ?? "http://127.0.0.1:8080";

        public static string Post(string path, string json)
        {
            using (WebClient client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                // UploadString throws WebException on a non-success status, and the tests catch it
                // to read the status code.
                return client.UploadString(Url + path, json);
            }
        }

        public static JToken Call(string path, object body = null)
        {
            // A null body sends an empty request, and a string is taken as JSON already and sent
            // unchanged. Anything else is serialized, so "6" goes out as the number 6 but 6 goes
            // out as the same.
            return JToken.Parse(Post(path, body == null ? "" : body as string ?? JsonConvert.SerializeObject(body)));
        }

        public static readonly string ServicesUrl = Environment.GetEnvironmentVariable("SERVICES_URL") ?? "http://127.0.0.1:8090";

        /// <summary>
        /// the records of one table of the stand-in services
        /// </summary>
        public static JArray Records(string table)
        {
            using (WebClient client = new WebClient())
            {
                return JArray.Parse(client.DownloadString(ServicesUrl + "/_records/" + table));
            }
        }

        public static string Unique(string prefix)
        {
            // Appends the first eight hex digits of a new GUID; "user" becomes "user" followed by
            // 8 characters.
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
        }
    }
}
