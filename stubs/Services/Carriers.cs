// Stand-in for the carriers' own services, in the same program as the record store: Australia Post shipping REST
// (create shipments), the BPost shipment manager (an order in XML, its label) and ParcelPerfect's ecomService SOAP that
// Courier Guy uses (salt, secure token, quote, collection, places). It numbers shipments, articles, quotes and waybills
// itself and draws each label as a one-page PDF from what the request holds.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;

namespace Services
{
    public static partial class Program
    {
        private static int carrierNumber = 100000;
        /// <summary>
        /// Orders, salts, tokens and quotes live only in this process's memory and are lost when it
        /// stops, whereas the carriers keep theirs in their own systems.
        /// </summary>
        private static readonly Dictionary<string, XElement> bpostOrders = new Dictionary<string, XElement>();
        private static readonly Dictionary<string, string> salts = new Dictionary<string, string>();
        private static readonly HashSet<string> tokens = new HashSet<string>();
        private static readonly Dictionary<string, Dictionary<string, string>> quotes = new Dictionary<string, Dictionary<string, string>>();

        /// <summary>
        /// answers a carrier's path, setting the status and content type, or gives null for the record store's paths
        /// </summary>
        private static string Carrier(HttpListenerRequest request, string path, string body, ref int status, ref string contentType)
        {
            lock (storeLock)
            {
                if (path.EndsWith("shipping/v1/shipments") && request.HttpMethod == "POST")
                {
                    return AusPostShipments(JObject.Parse(body), ref status);
                }
                Match bpost = Regex.Match(path, "^bpost/shm/(?<account>[^/]+)/orders(/(?<reference>[^/]+)/labels/(?<layout>[^/]+))?$");
                if (bpost.Success)
                {
                    contentType = "application/xml";
                    return bpost.Groups["reference"].Success ? BPostLabel(bpost.Groups["account"].Value, bpost.Groups["reference"].Value, ref status) : BPostOrder(bpost.Groups["account"].Value, body, ref status);
                }
                if (path.EndsWith("ecomService/v17/Soap/index.php"))
                {
                    contentType = "text/xml; charset=utf-8";
                    return ParcelPerfect(XDocument.Parse(body));
                }
            }
            return null;
        }

        private static string Next()
        {
            return (++carrierNumber).ToString();
        }

        /// <summary>
        /// Australia Post: each shipment gets an id and each item an id, an article, a consignment and a barcode
        /// </summary>
        private static string AusPostShipments(JObject request, ref int status)
        {
            // Only the item count is checked: a shipment without addresses or a product is still
            // accepted and numbered, where Australia Post rejects an incomplete shipment.
            foreach (JObject shipment in request["shipments"] ?? new JArray())
            {
                if (!(shipment["items"] is JArray) || !shipment["items"].Any())
                {
                    status = 400;
                    return new JObject { { "errors", new JArray(new JObject { { "code", "400" }, { "name", "NO_ITEMS" }, { "message", "A shipment needs at least one item." } }) } }.ToString();
                }
                string consignment = "SN" + Next();
                shipment["shipment_id"] = "SHP" + Next();
                shipment["shipment_creation_date"] = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss");
                shipment["shipment_summary"] = new JObject { { "status", "Created" } };
                foreach (JObject item in shipment["items"])
                {
                    string article = consignment + "01" + Next();
                    item["item_id"] = Guid.NewGuid().ToString();
                    item["tracking_details"] = new JObject { { "article_id", article }, { "consignment_id", consignment }, { "barcode_id", "0199" + article } };
                    item["item_summary"] = new JObject { { "status", "Created" } };
                }
            }
            return request.ToString();
        }

        /// <summary>
        /// BPost: keeps the order under its reference; the account in the path must be the order's
        /// </summary>
        private static string BPostOrder(string account, string body, ref int status)
        {
            XElement order = XElement.Parse(body);
            string reference = order.Elements().Where(e => e.Name.LocalName == "reference").Select(e => e.Value).FirstOrDefault();
            if (string.IsNullOrEmpty(reference) || order.Elements().First(e => e.Name.LocalName == "accountId").Value != account)
            {
                status = 400;
                return "<error><message>The order needs a reference and this account.</message></error>";
            }
            bpostOrders[reference] = order;
            status = 201;
            return "";
        }

        private static string BPostLabel(string account, string reference, ref int status)
        {
            XElement order;
            if (!bpostOrders.TryGetValue(reference, out order))
            {
                status = 404;
                return "<error><message>No order " + reference + ".</message></error>";
            }
            Func<string, string> value = name => string.Join(" ", order.Descendants().Where(e => e.Name.LocalName == name && !e.HasElements).Select(e => e.Value));
            XElement sender = order.Descendants().First(e => e.Name.LocalName == "sender"), receiver = order.Descendants().First(e => e.Name.LocalName == "receiver");
            Func<XElement, string> party = p => string.Join(" ", p.Descendants().Where(e => !e.HasElements && e.Name.LocalName != "emailAddress" && e.Name.LocalName != "phoneNumber" && e.Value != "").Select(e => e.Value));
            // The layout segment of the path is never read: every label is one A4 page of plain
            // text with the barcode written as digits, where BPost renders the chosen A4 or A6
            // layout with a printed barcode.
            string barcode = "3232" + account + Next();
            string label = LabelPdf("bpost " + value("product"), "From: " + party(sender), "To: " + party(receiver), value("remark"), "Barcode " + barcode);
            return new XElement("labels", new XElement("label", new XElement("barcode", barcode), new XElement("mimeType", "application/pdf"), new XElement("bytes", label))).ToString();
        }

        /// <summary>
        /// ParcelPerfect SOAP (rpc/encoded): the operation is the body's first element; its values are read by name
        /// </summary>
        private static string ParcelPerfect(XDocument envelope)
        {
            XElement call = envelope.Descendants().First(e => e.Name.LocalName == "Body").Elements().First();
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (XElement leaf in envelope.Descendants().Where(e => !e.HasElements && e.Attribute("href") == null))
            {
                if (!values.ContainsKey(leaf.Name.LocalName))
                {
                    values[leaf.Name.LocalName] = leaf.Value;
                }
            }
            Func<string, string> get = name => values.ContainsKey(name) ? values[name] : "";
            string operation = call.Name.LocalName;
            if (operation == "Auth_getSalt")
            {
                return Soap(operation, 0, "", new JObject { { "salt", salts[get("email")] = Guid.NewGuid().ToString("N").Substring(0, 10) } });
            }
            if (operation == "Auth_getSecureToken")
            {
                JObject account = Rows("CourierGuyDefault").FirstOrDefault(r => (string)r["UserName"] == get("email"));
                string salt;
                if (account == null || !salts.TryGetValue(get("email"), out salt) || Md5((string)account["Password"] + salt) != get("password"))
                {
                    return Soap(operation, 1, "Invalid email or password");
                }
                string token = Guid.NewGuid().ToString("N");
                tokens.Add(token);
                return Soap(operation, 0, "", new JObject { { "token_id", token } });
            }
            if (!tokens.Contains(get("token_id")))
            {
                return Soap(operation, 3, "Invalid token");
            }
            if (operation == "Quote_getPlacesByPostcode" || operation == "Quote_getPlacesByName")
            {
                IEnumerable<JObject> places = operation == "Quote_getPlacesByPostcode" ? Rows("Place").Where(p => (string)p["pcode"] == get("postcode"))
                    : Rows("Place").Where(p => ((string)p["town"]).IndexOf(get("name"), StringComparison.OrdinalIgnoreCase) >= 0 && get("name") != "");
                return Soap(operation, 0, "", places.ToArray());
            }
            if (operation == "Quote_requestQuote")
            {
                if (new[] { "", "0" }.Contains(get("destplace")) || new[] { "", "0" }.Contains(get("origplace")))
                {
                    return Soap(operation, 2, "Origin and destination places are required");
                }
                string quote = "Q" + Next();
                quotes[quote] = values;
                return Soap(operation, 0, "", new JObject { { "quoteno", quote } });
            }
            Dictionary<string, string> quoted;
            if (!quotes.TryGetValue(get("quoteno"), out quoted))
            {
                return Soap(operation, 4, "No quote " + get("quoteno"));
            }
            if (operation == "Quote_updateService")
            {
                quoted["service"] = get("service");
                return Soap(operation, 0, "", new JObject { { "quoteno", get("quoteno") }, { "service", get("service") } });
            }
            // Any operation name not handled above is answered as a collection booking, since the
            // name is not checked here, where ParcelPerfect answers only the operations it
            // defines.
            string waybill = "CG" + Next();
            Func<string, string> at = name => quoted.ContainsKey(name) ? quoted[name] : "";
            string label = LabelPdf("Courier Guy waybill " + waybill + " " + at("service"), "From: " + at("origpers") + ", " + at("origperadd1") + ", " + at("origperpcode"),
                "To: " + at("destpers") + ", " + at("destperadd1") + ", " + at("desttown") + ", " + at("destperpcode"), "Reference " + at("reference") + ": " + at("specinstruction"));
            // The collection and waybill numbers come from the shared counter, and labelsBase64
            // and waybillBase64 hold the same text-only PDF, where the carrier sends its own
            // documents.
            return Soap(operation, 0, "", new JObject { { "collectno", int.Parse(Next()) }, { "waybillno", waybill }, { "labelsBase64", label }, { "waybillBase64", label } });
        }

        /// <summary>
        /// an rpc/encoded reply: {Operation}Response holding a {Operation}_Response with errorcode, errormessage and an array of {Operation}_Results
        /// </summary>
        private static string Soap(string operation, int errorcode, string errormessage, params JObject[] results)
        {
            XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/", enc = "http://schemas.xmlsoap.org/soap/encoding/", xsi = "http://www.w3.org/2001/XMLSchema-instance",
                types = "http://zenvobex.pperfect.com/soap/EcomSoapService", pps = "http://example.org/PPS";
            Func<JToken, XAttribute> type = v => new XAttribute(xsi + "type", v.Type == JTokenType.Integer ? "xsd:int" : "xsd:string");
            XElement array = new XElement("results", new XAttribute(xsi + "type", "enc:Array"), new XAttribute(enc + "arrayType", "tns:" + operation + "_Results[" + results.Length + "]"),
                results.Select(r => new XElement("item", new XAttribute(xsi + "type", "tns:" + operation + "_Results"), r.Properties().Select(p => new XElement(p.Name, type(p.Value), (string)p.Value)))));
            XElement response = new XElement("response", new XAttribute(xsi + "type", "tns:" + operation + "_Response"),
                new XElement("errorcode", new XAttribute(xsi + "type", "xsd:int"), errorcode), new XElement("errormessage", new XAttribute(xsi + "type", "xsd:string"), errormessage), array);
            return new XDocument(new XElement(soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", soap), new XAttribute(XNamespace.Xmlns + "enc", enc), new XAttribute(XNamespace.Xmlns + "xsi", xsi),
                new XAttribute(XNamespace.Xmlns + "xsd", "http://www.w3.org/2001/XMLSchema"), new XAttribute(XNamespace.Xmlns + "tns", types),
                new XElement(soap + "Body", new XAttribute(soap + "encodingStyle", enc), new XElement(pps + operation + "Response", response)))).ToString();
        }

        private static IEnumerable<JObject> Rows(string table)
        {
            return (tables[table] ?? new JArray()).Children<JObject>();
        }

        private static string Md5(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                return string.Concat(md5.ComputeHash(Encoding.ASCII.GetBytes(text)).Select(b => b.ToString("x2")));
            }
        }

        /// <summary>
        /// a one-page PDF (A4, Helvetica, Latin-1 text) with a line of text for each line given, in base64
        /// </summary>
        private static string LabelPdf(params string[] lines)
        {
            string text = "BT /F1 12 Tf 40 800 Td 18 TL" + string.Concat(lines.Select(l => " (" + Regex.Replace(l, @"[^\x20-\x7e\xa0-\xff]", "?").Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)") + ") '")) + " ET";
            string[] objects =
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Contents 4 0 R /Resources << /Font << /F1 5 0 R >> >> >>",
                "<< /Length " + text.Length + " >>\nstream\n" + text + "\nendstream",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>"
            };
            StringBuilder pdf = new StringBuilder("%PDF-1.4\n");
            List<int> offsets = new List<int>();
            for (int i = 0; i < objects.Length; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(objects.Length + 1).Append("\n0000000000 65535 f \n");
            foreach (int offset in offsets)
            {
                pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
            }
            pdf.Append("trailer\n<< /Size ").Append(objects.Length + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return Convert.ToBase64String(Encoding.GetEncoding(28591).GetBytes(pdf.ToString()));
        }
    }
}
