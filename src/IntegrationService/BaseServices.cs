/*
 * Base class for HTTP calls to backend services. Derived classes pass a base URL and call Post
 * with a method name, which is appended to that URL. Bodies go out as JSON through a new WebClient
 * per call. Replies come back as raw text, or deserialized by Post<T>. The MCheck methods ignore
 * the stored URL and take their own URL, path and bearer token, so they work with the
 * parameterless constructor.
 */
using System.Net;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace IntegrationService
{
    public class BaseServices
    {
        /// <summary>
        /// Expected to end in a separator, as in SendEmail's ".../api/MailQueue/", so
        /// Post("AddToMailQueue") targets ".../api/MailQueue/AddToMailQueue".
        /// </summary>
        private readonly string serviceUrl;

        public BaseServices()
        {
        }

        public BaseServices(string serviceUrl)
        {
            this.serviceUrl = serviceUrl;
        }

        /// <summary>
        /// posts the body as JSON to the microservice method, forwarding the caller's request headers, and returns the reply text
        /// </summary>
        protected string Post(string method, object body, HttpRequestHeaders headers = null)
        {
            using (WebClient client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                if (headers != null)
                {
                    foreach (var header in headers)
                    {
                        // Restricted headers such as Host or Content-Length cannot be set on a
                        // WebClient and would throw, so they are skipped. A header with several
                        // values is joined with commas.
                        if (!WebHeaderCollection.IsRestricted(header.Key))
                        {
                            client.Headers[header.Key] = string.Join(",", header.Value);
                        }
                    }
                }
                // Set after the forwarded headers, so a forwarded Content-Type cannot replace the
                // JSON type.
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                // UploadString sends a POST, and a non-success status surfaces as a WebException.
                // A null body is sent as the text null.
                return client.UploadString(serviceUrl + method, JsonConvert.SerializeObject(body));
            }
        }

        protected T Post<T>(string method, object body, HttpRequestHeaders headers = null)
        {
            return JsonConvert.DeserializeObject<T>(Post(method, body, headers));
        }

        protected Task<string> PostAsync(string method, object body)
        {
            // Runs the synchronous Post on the thread pool and forwards no headers.
            return Task.Run(() => Post(method, body));
        }

        /// <summary>
        /// posts to the mCheck API: a JSON body, or a form body such as the token request
        /// </summary>
        public string MCheckPost(string url, string body, string auth, string path)
        {
            using (WebClient client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                // A body that starts with "{" after leading whitespace is sent as JSON; any other
                // body, such as "a=1&b=2", is sent as form data.
                client.Headers[HttpRequestHeader.ContentType] = body.TrimStart().StartsWith("{") ? "application/json" : "application/x-www-form-urlencoded";
                if (!string.IsNullOrEmpty(auth))
                {
                    // A Bearer Authorization header is added only for a non-empty token.
                    client.Headers[HttpRequestHeader.Authorization] = "Bearer " + auth;
                }
                return client.UploadString(url + path, body);
            }
        }

        public string McheckGet(string url, string auth, string path)
        {
            using (WebClient client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                if (!string.IsNullOrEmpty(auth))
                {
                    client.Headers[HttpRequestHeader.Authorization] = "Bearer " + auth;
                }
                return client.DownloadString(url + path);
            }
        }

        public string PostForMcheckMS(string url, string json, string path)
        {
            // Passing an empty token means no Authorization header is sent.
            return MCheckPost(url, json, "", path);
        }
    }
}
