// Stand-in for the company's data microservices (Transaction, EnterprisesConfiguration, DeviceMaster, PriceConfiguration,
// SupportTool, Mcheck, PaymentGeneration, the mail queue) and the device services (mCheck 2.0/3.0, the FMIP and
// lost-stolen wrapper API, fmipApi, Recipero): an HTTP record store on 127.0.0.1, seeded from data.json. The carriers
// (Carriers.cs) answer in the same program.
// operations.json says, for each operation the clients call, which table it reads or writes and the shape of its reply.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Services
{
    public static partial class Program
    {
        private static readonly object storeLock = new object();
        private static JObject tables;
        private static JObject operations;
        // the last key given in each table: as a database's identity, a key is not given again after its record is deleted
        private static readonly Dictionary<JArray, long> lastKeys = new Dictionary<JArray, long>();

        public static void Main(string[] args)
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            tables = JObject.Parse(File.ReadAllText(Path.Combine(folder, "data.json")));
            operations = JObject.Parse(File.ReadAllText(Path.Combine(folder, "operations.json")));
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:8090/";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("services: " + prefix);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                System.Threading.ThreadPool.QueueUserWorkItem(_ => Serve(context));
            }
        }

        private static void Serve(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath.Trim('/');
            string reply;
            int status = 200;
            string contentType = "application/json";
            try
            {
                string body;
                using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }
                reply = Carrier(context.Request, path, body, ref status, ref contentType) ?? Answer(context.Request.HttpMethod, path, context.Request.QueryString, context.Request.ContentType, body);
                if (reply == null)
                {
                    status = 404;
                    reply = JsonConvert.SerializeObject(new { Message = "No operation " + path });
                }
            }
            catch (Exception ex)
            {
                status = 500;
                reply = JsonConvert.SerializeObject(new { Message = ex.Message });
            }
            Console.WriteLine(context.Request.HttpMethod + " /" + path + " " + status);
            try
            {
                byte[] bytes = Encoding.UTF8.GetBytes(reply);
                context.Response.StatusCode = status;
                context.Response.ContentType = contentType;
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine("reply not sent: " + ex.Message);
            }
        }

        /// <summary>
        /// answers /_records/{table} with the table's records (what the tests inspect); else finds the operation for the path (a fixed path, or one with {names} that take path segments), gathers the
        /// request's fields from the path, the query string and the body, and runs the operation on the store
        /// </summary>
        public static string Answer(string verb, string path, System.Collections.Specialized.NameValueCollection query, string contentType, string body)
        {
            if (path.StartsWith("_records/"))
            {
                lock (storeLock)
                {
                    JToken records = tables[path.Substring(9)];
                    return records == null ? null : records.ToString(Formatting.None);
                }
            }
            foreach (JProperty operation in operations.Properties())
            {
                Dictionary<string, JToken> fields = new Dictionary<string, JToken>(StringComparer.OrdinalIgnoreCase);
                Match match = Regex.Match(path, "^" + Regex.Replace(Regex.Escape(operation.Name), @"\\\{(\w+)}", "(?<$1>[^/]*)") + "$", RegexOptions.IgnoreCase);
                if (!match.Success)
                {
                    continue;
                }
                foreach (string name in Regex.Matches(operation.Name, @"\{(\w+)}").Cast<Match>().Select(m => m.Groups[1].Value))
                {
                    fields[name] = Uri.UnescapeDataString(match.Groups[name].Value);
                }
                foreach (string name in query.AllKeys.Where(k => k != null))
                {
                    fields[name] = query[name];
                }
                ReadBody(contentType, body, fields);
                lock (storeLock)
                {
                    // an operation that callers use in two forms lists its variants: the first whose "when" field the request carries answers
                    JObject chosen = operation.Value is JArray ? operation.Value.Children<JObject>().First(v => v["when"] == null || (fields.ContainsKey((string)v["when"]) && HasValue(fields[(string)v["when"]]))) : (JObject)operation.Value;
                    return Run(chosen, fields).ToString(Formatting.None);
                }
            }
            return null;
        }

        private static void ReadBody(string contentType, string body, Dictionary<string, JToken> fields)
        {
            if (string.IsNullOrWhiteSpace(body))
            {
                return;
            }
            if (contentType != null && contentType.StartsWith("application/x-www-form-urlencoded"))
            {
                var form = HttpUtility.ParseQueryString(body);
                foreach (string name in form.AllKeys.Where(k => k != null))
                {
                    fields[name] = form[name];
                }
                return;
            }
            JToken json = JToken.Parse(body);
            if (json is JObject)
            {
                foreach (JProperty property in ((JObject)json).Properties())
                {
                    fields[property.Name] = property.Value;
                }
            }
            else
            {
                fields["value"] = json;
            }
        }

        private static JToken Run(JObject operation, Dictionary<string, JToken> fields)
        {
            string action = (string)operation["action"] ?? "select";
            JArray table = operation["table"] == null ? null : (JArray)(tables[(string)operation["table"]] ?? (tables[(string)operation["table"]] = new JArray()));
            List<JObject> rows;
            JToken list;
            if (action == "upsert")
            {
                // the request is one record, or a list of them (the body, or the request field that "records" names); the reply is built from all written
                IEnumerable<Dictionary<string, JToken>> records = fields.TryGetValue((string)operation["records"] ?? "value", out list) && list is JArray
                    ? list.Children<JObject>().Select(item => item.Properties().ToDictionary(p => p.Name, p => p.Value, StringComparer.OrdinalIgnoreCase))
                    : new[] { fields };
                rows = records.Select(record => Upsert(table, operation, record)).Where(row => row != null).ToList();
            }
            else if (action == "delete")
            {
                rows = Select(table, operation, fields);
                foreach (JObject row in rows)
                {
                    row.Remove();
                }
            }
            else if (action == "reply")
            {
                rows = new List<JObject> { new JObject(fields.Select(f => new JProperty(f.Key, f.Value))) };
            }
            else
            {
                rows = Select(table, operation, fields);
            }
            if (operation["then"] != null)
            {
                // a write that is also recorded in another table: "then" runs on each written record
                foreach (JObject row in rows)
                {
                    Run((JObject)operation["then"], row.Properties().ToDictionary(p => p.Name, p => p.Value, StringComparer.OrdinalIgnoreCase));
                }
            }
            if (operation["thenSelect"] != null)
            {
                JObject then = (JObject)operation["thenSelect"];
                rows = Select((JArray)tables[(string)then["table"]], then, fields);
            }
            return Shape(operation, rows, fields);
        }

        /// <summary>
        /// the rows whose fields equal the request's: the fields that "match" names (Field, Field=requestField,
        /// Field==value for a fixed value, or "Field in requestField" for a comma-separated list), else
        /// every request field that is a column of the table and has a value
        /// </summary>
        private static List<JObject> Select(JArray table, JObject operation, Dictionary<string, JToken> fields)
        {
            List<KeyValuePair<string, string>> conditions = new List<KeyValuePair<string, string>>();
            if (operation["match"] != null)
            {
                foreach (string condition in operation["match"].Values<string>())
                {
                    if (condition.Contains(" in "))
                    {
                        string listColumn = condition.Substring(0, condition.IndexOf(" in ")), listField = condition.Substring(condition.IndexOf(" in ") + 4);
                        // "Field in listField" (a list, or a comma-separated text), or "Field in listField.Member" for the members of the request's list of records
                        string[] path = listField.Split('.');
                        JToken list;
                        fields.TryGetValue(path[0], out list);
                        if (list is JArray || path.Length > 1)
                        {
                            list = list is JArray ? string.Join(",", list.Select(item => Text(path.Length > 1 ? item[path[1]] : item))) : null;
                        }
                        if (HasValue(list))
                        {
                            conditions.Add(new KeyValuePair<string, string>(listColumn, "\u0001" + Text(list)));
                        }
                        continue;
                    }
                    if (condition.Contains("=="))
                    {
                        conditions.Add(new KeyValuePair<string, string>(condition.Substring(0, condition.IndexOf("==")), condition.Substring(condition.IndexOf("==") + 2)));
                        continue;
                    }
                    string column = condition.Split('=')[0], source = condition.Contains("=") ? condition.Split('=')[1] : column;
                    JToken value;
                    if ((fields.TryGetValue(source, out value) && HasValue(value)) || (fields.TryGetValue(column, out value) && HasValue(value)))
                    {
                        conditions.Add(new KeyValuePair<string, string>(column, Text(value)));
                    }
                    else if (operation["matchRequired"] == null || (bool)operation["matchRequired"])
                    {
                        conditions.Add(new KeyValuePair<string, string>(column, null));
                    }
                }
            }
            else
            {
                HashSet<string> columns = new HashSet<string>(table.Children<JObject>().SelectMany(r => r.Properties().Select(p => p.Name)), StringComparer.OrdinalIgnoreCase);
                conditions.AddRange(fields.Where(f => columns.Contains(f.Key) && HasValue(f.Value) && !(f.Value is JContainer)).Select(f => new KeyValuePair<string, string>(f.Key, Text(f.Value))));
            }
            return table.Children<JObject>().Where(row => conditions.All(c =>
            {
                JToken value = Field(row, c.Key);
                if (c.Value != null && c.Value.StartsWith("\u0001"))
                {
                    return value != null && c.Value.Substring(1).Split(new[] { ',', '_', '-' }).Select(v => v.Trim()).Contains(Text(value), StringComparer.OrdinalIgnoreCase);
                }
                return c.Value != null && value != null && string.Equals(Text(value), c.Value, StringComparison.OrdinalIgnoreCase);
            })).ToList();
        }

        /// <summary>
        /// inserts the request as a record, or updates the record that "match" finds (else the one with the same key);
        /// a new record gets the next key, never one given before; with "updateOnly" nothing is inserted; fields sent as null are left as they are,
        /// and with "only" just the fields it names are written
        /// </summary>
        private static JObject Upsert(JArray table, JObject operation, Dictionary<string, JToken> fields)
        {
            string key = (string)operation["key"];
            JObject row = null;
            JToken keyValue;
            if (operation["match"] != null)
            {
                row = Select(table, operation, fields).FirstOrDefault();
            }
            else if (key != null && fields.TryGetValue(key, out keyValue) && HasValue(keyValue) && Text(keyValue) != "0")
            {
                row = table.Children<JObject>().FirstOrDefault(r => Field(r, key) != null && Text(Field(r, key)) == Text(keyValue));
            }
            fields["action"] = row == null ? "Added" : "Updated";
            if (row == null && operation["updateOnly"] != null && (bool)operation["updateOnly"])
            {
                return null;
            }
            if (row == null)
            {
                row = new JObject();
                if (key != null)
                {
                    long lastKey;
                    lastKeys.TryGetValue(table, out lastKey);
                    lastKeys[table] = Math.Max(lastKey, table.Children<JObject>().Select(r => (long?)Field(r, key) ?? 0).DefaultIfEmpty(0).Max()) + 1;
                    row[key] = lastKeys[table];
                }
                if (operation["defaults"] != null)
                {
                    row.Merge(Fill(operation["defaults"], row, fields));
                }
                table.Add(row);
            }
            foreach (KeyValuePair<string, JToken> field in fields.Where(f => f.Value.Type != JTokenType.Null))
            {
                if ((key != null && field.Key.Equals(key, StringComparison.OrdinalIgnoreCase)) || field.Key == "action"
                    || (operation["only"] != null && !operation["only"].Values<string>().Contains(field.Key, StringComparer.OrdinalIgnoreCase)))
                {
                    continue;
                }
                JProperty existing = row.Properties().FirstOrDefault(p => p.Name.Equals(field.Key, StringComparison.OrdinalIgnoreCase));
                if (existing != null)
                {
                    existing.Value = field.Value.DeepClone();
                }
                else
                {
                    row[field.Key] = field.Value.DeepClone();
                }
            }
            if (operation["set"] != null)
            {
                foreach (JProperty property in ((JObject)operation["set"]).Properties())
                {
                    row[property.Name] = Fill(property.Value, row, fields);
                }
            }
            return row;
        }

        /// <summary>
        /// the reply: the rows as a JSON array, with "found" merged into each; "empty" when none; "first" for the
        /// first row alone; "field" for one value of it; "reply" for a template filled from the first row
        /// </summary>
        private static JToken Shape(JObject operation, List<JObject> rows, Dictionary<string, JToken> fields)
        {
            List<JObject> result = rows.Select(r =>
            {
                JObject copy = (JObject)r.DeepClone();
                if (operation["join"] != null)
                {
                    // the fields of the matching record of another table ("join": {"table", "on"}) are added
                    string on = (string)operation["join"]["on"];
                    JObject other = ((JArray)tables[(string)operation["join"]["table"]]).Children<JObject>().FirstOrDefault(o => Field(r, on) != null && Text(Field(o, on)) == Text(Field(r, on)));
                    if (other != null)
                    {
                        copy.Merge(other, new JsonMergeSettings { MergeArrayHandling = MergeArrayHandling.Replace });
                    }
                }
                if (operation["found"] != null)
                {
                    copy.Merge(Fill(operation["found"], r, fields));
                }
                if (operation["omit"] != null)
                {
                    foreach (string name in operation["omit"].Values<string>())
                    {
                        copy.Remove(name);
                    }
                }
                return copy;
            }).ToList();
            if (operation["group"] != null)
            {
                // the rows summed up per value of a field: "by" names it, "count" the number of rows, "average" {name: [start, end]} the mean seconds between two times
                JObject group = (JObject)operation["group"];
                string by = (string)group["by"];
                result = result.GroupBy(r => Text(Field(r, by))).Select(g =>
                {
                    JObject sum = new JObject { [by] = g.Key, [(string)group["count"]] = g.Count() };
                    foreach (JProperty average in ((JObject)group["average"] ?? new JObject()).Properties())
                    {
                        string start = (string)average.Value[0], end = (string)average.Value[1];
                        List<double> seconds = g.Where(r => HasValue(Field(r, start)) && HasValue(Field(r, end)))
                            .Select(r => (DateTime.Parse(Text(Field(r, end)), CultureInfo.InvariantCulture) - DateTime.Parse(Text(Field(r, start)), CultureInfo.InvariantCulture)).TotalSeconds).ToList();
                        sum[average.Name] = seconds.Count == 0 ? JValue.CreateNull() : new JValue(Math.Round(seconds.Average()));
                    }
                    return sum;
                }).ToList();
            }
            if (result.Count == 0 && operation["empty"] != null)
            {
                return Fill(operation["empty"], new JObject(), fields);
            }
            if (operation["reply"] != null)
            {
                JObject first = result.FirstOrDefault() ?? new JObject();
                fields["rows"] = new JArray(result);
                return Fill(operation["reply"], first, fields);
            }
            if (operation["field"] != null)
            {
                return result.Count == 0 ? JValue.CreateNull() : Field(result[0], (string)operation["field"]) ?? JValue.CreateNull();
            }
            if (operation["first"] != null && (bool)operation["first"])
            {
                return (JToken)result.FirstOrDefault() ?? JValue.CreateNull();
            }
            return new JArray(result);
        }

        /// <summary>
        /// fills a template: a string "{{Name}}" takes the row's field (or the request's, as {{request.Name}}; {{row}} and
        /// {{rows}} are the first row and all rows, {{rows:Field}} the field of all rows joined by commas, {{now:format}} the time, {{count:...}} and {{sum:...}} figures of a table) with its type;
        /// other strings have their {{...}} replaced by text; "thenSelect" answers a write with a read of another table
        /// </summary>
        private static JToken Fill(JToken template, JObject row, Dictionary<string, JToken> fields)
        {
            if (template is JObject)
            {
                return new JObject(((JObject)template).Properties().Select(p => new JProperty(p.Name, Fill(p.Value, row, fields))));
            }
            if (template is JArray)
            {
                return new JArray(((JArray)template).Select(t => Fill(t, row, fields)));
            }
            if (template.Type != JTokenType.String)
            {
                return template.DeepClone();
            }
            string text = (string)template;
            Match whole = Regex.Match(text, @"^\{\{([^{}]+)}}$");
            if (whole.Success)
            {
                return Lookup(whole.Groups[1].Value, row, fields) ?? JValue.CreateNull();
            }
            return Regex.Replace(text, @"\{\{([^{}]+)}}", m => Text(Lookup(m.Groups[1].Value, row, fields)));
        }

        private static JToken Lookup(string name, JObject row, Dictionary<string, JToken> fields)
        {
            JToken value;
            if (name.StartsWith("request."))
            {
                return fields.TryGetValue(name.Substring(8), out value) ? value : null;
            }
            if (name.StartsWith("rows:"))
            {
                return string.Join(", ", ((fields.TryGetValue("rows", out value) ? value : new JArray()) as JArray).Select(r => Text(r[name.Substring(5)])));
            }
            if (name == "rows")
            {
                return fields.TryGetValue("rows", out value) ? value : new JArray();
            }
            if (name == "row")
            {
                return row;
            }
            if (name == "now" || name.StartsWith("now:"))
            {
                return DateTime.UtcNow.ToString(name == "now" ? "yyyy-MM-ddTHH:mm:ss" : name.Substring(4), CultureInfo.InvariantCulture);
            }
            if (name.StartsWith("count:") || name.StartsWith("sum:"))
            {
                // the rows of a table that share the request's fields: {{count:Table:Field==value:Field}} counts those with the values (or any value) named, as "match" writes a fixed value, {{sum:Table:Field}} adds up a field of them
                string[] parts = name.Split(':');
                List<JObject> rows = Select((JArray)tables[parts[1]] ?? new JArray(), new JObject(), fields);
                if (parts[0] == "sum")
                {
                    return rows.Sum(r => (double?)Field(r, parts[2]) ?? 0);
                }
                return rows.Count(r => parts.Skip(2).All(c => c.Contains("==") ? Text(Field(r, c.Substring(0, c.IndexOf("==")))) == c.Substring(c.IndexOf("==") + 2) : HasValue(Field(r, c))));
            }
            return Field(row, name);
        }

        private static JToken Field(JObject row, string name)
        {
            JProperty property = row.Properties().FirstOrDefault(p => p.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
            return property == null ? null : property.Value;
        }

        private static bool HasValue(JToken value)
        {
            return value != null && value.Type != JTokenType.Null && value.Type != JTokenType.Undefined && !(value.Type == JTokenType.String && (string)value == "");
        }

        private static string Text(JToken value)
        {
            if (value == null || value.Type == JTokenType.Null)
            {
                return "";
            }
            if (value.Type == JTokenType.Boolean)
            {
                return (bool)value ? "true" : "false";
            }
            if (value.Type == JTokenType.Float)
            {
                return ((double)value).ToString(CultureInfo.InvariantCulture);
            }
            return value.Type == JTokenType.String ? (string)value : value.ToString(Formatting.None);
        }
    }
}
