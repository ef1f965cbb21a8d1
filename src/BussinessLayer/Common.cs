/*
 * Builds the HTML bodies of notification emails: each ConvertHTML method loads a template file and
 * swaps its {{...}} placeholders for values from a model object or from configuration. Some
 * methods take the template path from the model. The others build it from the MailTemplateFolder
 * setting, the enterprise partner ID, the language ID (an optional "_ITAD" suffix for categories
 * above mobile phones) and a per-email setting, falling back to a DefaultTemplate folder when
 * there is no partner. Every ConvertHTML method resolves paths with HttpContext.Current, so it
 * must run inside a web request, and any failure inside its try block returns an empty string. The
 * same class also holds helpers for random codes, barcode images, HTML-to-PDF conversion through
 * an external process, Base64 and locale-specific help links.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Net.Mime;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Xml.Serialization;

using SelsaNor_ModelLayer;
using static SelsaNor_ModelLayer.Enums;
using FileLogger;
using BarcodeLib.Barcode;
using BarcodeLib.Barcode.DataMatrix;
using BarcodeLib.Barcode.Linear;
using Newtonsoft.Json;
using Renci.SshNet;

namespace BussinessLayer
{
    /// <summary>
    /// Has only static members, and the one field is a read-only random number generator, so
    /// callers need no setup and may call the methods in any order.
    /// </summary>
    public static class Common
    {
        /// <summary>
        /// Fills the order-completion template named by obj.TemplatePath, including show/hide flags
        /// that the template uses as CSS display values ("table-row" or "none").
        /// </summary>
        public static string ConvertHTML_CompleteOrder(TemplateObject_CompleteOrder obj)
        {
            string _html = string.Empty;
            try
            {
                // MapPath resolves the template path against the application root. Outside a
                // request HttpContext.Current is null, so this throws, and the catch below turns
                // that into an empty result.
                _html = File.ReadAllText(HttpContext.Current.Server.MapPath(obj.TemplatePath));
                _html = _html.Replace("{{appBaseUrl}}", obj.appBaseUrl);
                _html = _html.Replace("{{CurrentYear}}", DateTime.Now.ToString("yyyy"));
                // string.Replace removes the placeholder when the new value is null, so a missing
                // field leaves a blank in the email rather than raising an error.
                _html = _html.Replace("{{IMEI}}", obj.IMEI);

                _html = _html.Replace("{{Make}}", obj.Make);

                // A present model gives a combined label, for example Make "X", Model "Y",
                // Capacity "64GB" gives "X Y 64GB". An empty or null model gives "N/A", even if
                // make and capacity are known.
                if (!string.IsNullOrEmpty(obj.Model))
                {
                    _html = _html.Replace("{{Model}}", obj.Make + " " + obj.Model + " " + obj.Capacity);
                }
                else
                {
                    _html = _html.Replace("{{Model}}", "N/A");
                }

                _html = _html.Replace("{{Capacity}}", obj.Capacity);
                _html = _html.Replace("{{CurrencySymbol}}", obj.CurrencySymbol);
                _html = _html.Replace("{{ActualPrice}}", obj.ActualPrice);
                _html = _html.Replace("{{Deduction}}", obj.PercentageDeduction);
                _html = _html.Replace("{{QuotedPrice}}", obj.QuotedPrice);
                _html = _html.Replace("{{OrderDetailID}}", obj.OrderDetailID);
                _html = _html.Replace("{{OrderDate}}", obj.OrderDate);
                _html = _html.Replace("{{Warehouse}}", obj.Warehouse);
                _html = _html.Replace("{{Address1}}", obj.Address1);
                _html = _html.Replace("{{Address2}}", obj.Address2);
                _html = _html.Replace("{{Address3}}", obj.Address3);
                _html = _html.Replace("{{City}}", obj.City);
                _html = _html.Replace("{{PostCode}}", obj.PostCode);
                _html = _html.Replace("{{UserName}}", obj.UserName);
                _html = _html.Replace("{{CustomerName}}", obj.CustomerName);
                _html = _html.Replace("{{WebsiteURL}}", obj.WebsiteURL);
                _html = _html.Replace("{{ValidUpto}}", obj.ExpiryDate);
                _html = _html.Replace("{{ExpiryDate}}", obj.ExpiryDate);
                _html = _html.Replace("{{TermsNCondition}}", obj.TermsNCondition);
                _html = _html.Replace("{{FMIPLockURL}}", GetRemoveFMIPLockUrl(obj.DeviceCategoryID, obj.LanguageID));
                // Only the mobile-phone category sets these two flags; for any other category the
                // {{IsFMIPDisplay}} and {{DisplayMemoryCard}} placeholders stay in the HTML as
                // written. The Contains test on Make is case-sensitive, and a null Make throws
                // here, which ends in an empty result.
                if (obj.DeviceCategoryID == Convert.ToInt16(SelsaNor_ModelLayer.Enums.DeviceCategory.MobilePhones))
                {
                    _html = _html.Replace("{{IsFMIPDisplay}}", obj.Make.Contains("Apple") ? "table-row" : "none");
                    _html = _html.Replace("{{DisplayMemoryCard}}", obj.Make.Contains("Apple") ? "none" : "table-row");
                }
                // Some templates use the single-brace {XXXX} form for the order number, so both
                // forms are filled with the same OrderDetailID.
                _html = _html.Replace("{XXXX}", obj.OrderDetailID);
                _html = _html.Replace("{{ContactEmail}}", obj.ContactEmail);

                // The two flags are always set as a pair: a return-kit choice shows the kit row
                // and hides the prepaid-label row, and every other logistic choice does the
                // reverse.
                if (obj.LogisticChoiceKey == ShipmentAppSettings.ReturnShippingKit)
                {
                    _html = _html.Replace("{{IsReturnKit}}", "table-row");
                    _html = _html.Replace("{{IsPrepaidLabel}}", "none");
                }
                else
                {
                    _html = _html.Replace("{{IsPrepaidLabel}}", "table-row");
                    _html = _html.Replace("{{IsReturnKit}}", "none");
                }

                _html = _html.Replace("{{ContactNumber}}", obj.ContactNumber);

                _html = _html.Replace("{{ReturnKitReceiveDays}}", obj.ReturnKitReceiveDays?.ToString());


            }
            catch (System.Exception)
            {
                // Any failure, such as a missing file, no current request or a null Make in the
                // phone branch, collapses to an empty string, so callers must treat empty as "no
                // email body".
                _html = string.Empty;
            }

            return _html;
        }

        /// <summary>
        /// Fills the account-created template with the user's name, login and password in plain
        /// text.
        /// </summary>
        public static string ConvertHTML_AccountCreation(TemplateObject_AccountCreated obj)
        {
            string _html = string.Empty;
            try
            {
                _html = File.ReadAllText(HttpContext.Current.Server.MapPath(obj.TemplatePath));
                _html = _html.Replace("{{appBaseUrl}}", obj.appBaseUrl);
                _html = _html.Replace("{{WebsiteURL}}", obj.WebsiteURL);
                _html = _html.Replace("{{FirstName}}", obj.FirstName);
                _html = _html.Replace("{{CurrentYear}}", DateTime.Now.ToString("yyyy"));
                _html = _html.Replace("{{UserName}}", obj.UserName);
                _html = _html.Replace("{{Password}}", obj.Password);
            }
            catch (System.Exception)
            {
                _html = string.Empty;
            }

            return _html;
        }
        /// <summary>
        /// Fills the template that carries a one-off secret code, plus contact and customer
        /// details.
        /// </summary>
        public static string ConvertHTML_SecretCode(TemplateObject_SecretCode obj)
        {
            string _html = string.Empty;
            try
            {
                _html = File.ReadAllText(HttpContext.Current.Server.MapPath(obj.TemplatePath));
                _html = _html.Replace("{{appBaseUrl}}", obj.appBaseUrl);
                _html = _html.Replace("{{SecretCode}}", obj.SecretCode);
                _html = _html.Replace("{{CurrentYear}}", DateTime.Now.ToString("yyyy"));
                _html = _html.Replace("{{ContactEmail}}", obj.ContactEmail);
                _html = _html.Replace("{{CustomerName}}", obj.CustomerName);
            }
            catch (System.Exception)
            {
                _html = string.Empty;
            }

            return _html;
        }

        /// <summary>
        /// Fills the inspected-quote template. Numeric fields are converted with ToString, so they
        /// follow the current culture's number format.
        /// </summary>
        public static string ConvertHTML_QuoteAccept(TemplateObject_QuoteAccept obj)
        {
            string _html = string.Empty;
            try
            {
                _html = File.ReadAllText(HttpContext.Current.Server.MapPath(obj.TemplatePath));
                _html = _html.Replace("{{appBaseUrl}}", obj.appBaseUrl);
                _html = _html.Replace("{{CurrentYear}}", DateTime.Now.ToString("yyyy"));
                _html = _html.Replace("{{IMEI}}", obj.IMEI);
                _html = _html.Replace("{{DeviceQuoted}}", obj.Make + " " + obj.Model + " " + obj.Capacity);
                _html = _html.Replace("{{ActualPrice}}", obj.ActualPrice.ToString());
                _html = _html.Replace("{{Deduction}}", obj.PercentageDeduction.ToString());
                _html = _html.Replace("{{QuotedPrice}}", obj.QuotedPrice.ToString());
                _html = _html.Replace("{{OrderDetailID}}", obj.OrderDetailID.ToString());
                _html = _html.Replace("{{OrderDate}}", obj.OrderDate);
                // The accept link is the site URL with the accept/reject path appended as is, with
                // no separator added, so one of the two values must supply the slash.
                _html = _html.Replace("{{WebsiteAcceptURL}}", obj.WebsiteURL + obj.QuoteAcceptRejectUrl);
                _html = _html.Replace("{{WebsiteURL}}", obj.WebsiteURL);
                _html = _html.Replace("{{InspectedPrice}}", obj.InspectedPrice.ToString());
                // The {{CurrencySymbol}} placeholder receives the currency code from this model,
                // not a symbol.
                _html = _html.Replace("{{CurrencySymbol}}", obj.CurrencyCode);
                _html = _html.Replace("{{CustomerName}}", obj.CustomerName);
                _html = _html.Replace("{{UserName}}", obj.UserName);
                _html = _html.Replace("{{FailedTest}}", obj.FailedTest);
                _html = _html.Replace("{{ValidUpto}}", obj.ExpiryDate);
                _html = _html.Replace("{{ContactEmail}}", obj.ContactEmail);
                _html = _html.Replace("{{QuoteAutoAcceptDays}}", obj.QuoteAutoAcceptDays.ToString());
                // A null PaymentWithinDays removes the placeholder, because Replace treats a null
                // new value as removal.
                _html = _html.Replace("{{PaymentWithinDays}}", obj.PaymentWithinDays?.ToString());
            }
            catch (Exception)
            {
                _html = string.Empty;
            }

            return _html;
        }

        /// <summary>
        /// Renders one HTML table row per inspection result and drops the rows into the
        /// {{datarows}} placeholder of the template in obj.TemplatePath.
        /// </summary>
        public static string ConvertHTML_WarehouseReInspected(TemplateObject_QuoteAccept obj, List<VarianceReportResponse> _DeviceStatusResponse)
        {
            string _html = string.Empty;

            try
            {
                string _datarows = "";
                // The first cell of each row counts down from the list size, for example three
                // results are numbered 3, 2, 1 in list order. An empty list gives no rows, and a
                // null list throws and returns an empty string.
                int totalinspectioncycle = _DeviceStatusResponse.Count;
                foreach (var item in _DeviceStatusResponse)
                {
                    _datarows += "<tr>";
                    _datarows += "<td style = " + "'border -width: 1px;padding: 8px;border-style: solid;border-color: #ececec;" +
                                  "font-family: Arial, Helvetica, sans-serif;font-size: 12px;' >" + totalinspectioncycle + "</td >";
                    _datarows += "<td style = " + "'border -width: 1px;padding: 8px;border-style: solid;border-color: #ececec;" +
                                  "font-family: Arial, Helvetica, sans-serif;font-size: 12px;' >" + item.InspectedDevice + "</td >";
                    _datarows += "<td style = " + "'border -width: 1px;padding: 8px;border-style: solid;border-color: #ececec;" +
                                  "font-family: Arial, Helvetica, sans-serif;font-size: 12px;' >" + item.QuotedValue  + "</td >";
                    _datarows += "<td style = " + "'border -width: 1px;padding: 8px;border-style: solid;border-color: #ececec;" +
                                  "font-family: Arial, Helvetica, sans-serif;font-size: 12px;' >" + item.InspectedValue + "</td >";
                    _datarows += "<td style = " + "'border -width: 1px;padding: 8px;border-style: solid;border-color: #ececec;" +
                                  "font-family: Arial, Helvetica, sans-serif;font-size: 12px;' >" + item.FailedTest + "</td >";
                    _datarows += "</tr >";

                    // The counter is decremented after the row is written, so the last list item
                    // always gets number 1.
                    totalinspectioncycle--;
                }
                
                // The rows are built before the template is read, and any exception in either
                // stage lands in the same catch and returns an empty string.
                _html = File.ReadAllText(HttpContext.Current.Server.MapPath(obj.TemplatePath));
                _html = _html.Replace("{{appBaseUrl}}", obj.appBaseUrl);
                _html = _html.Replace("{{OrderDetailID}}", obj.OrderDetailID.ToString());
                _html = _html.Replace("{{WebsiteAcceptURL}}", obj.WebsiteURL + obj.QuoteAcceptRejectUrl);
                _html = _html.Replace("{{WebsiteURL}}", obj.WebsiteURL);
                _html = _html.Replace("{{InspectedPrice}}", obj.InspectedPrice.ToString());
                _html = _html.Replace("{{CurrencySymbol}}", obj.CurrencyCode);
                _html = _html.Replace("{{CustomerName}}", obj.CustomerName);
                _html = _html.Replace("{{UserName}}", obj.UserName);
                _html = _html.Replace("{{ContactEmail}}", obj.ContactEmail);
                _html = _html.Replace("{{datarows}}", _datarows);

            }
            catch (Exception)
            {
                _html = string.Empty;
            }

            return _html;
        }
        /// <summary>
        /// Like the method above, but each inspection result becomes its own small labelled table,
        /// and the entries are written from the end of the list back to the start.
        /// </summary>
        public static string ConvertHTML_TortevioWarehouseReInspected(TemplateObject_QuoteAccept obj, List<VarianceReportResponse> _DeviceStatusResponse)
        {
            string _html = string.Empty;

            try
            {
              
                StringBuilder _datarows = new StringBuilder();

                int totalinspectioncycle = _DeviceStatusResponse.Count;

                // Walking backwards means the last list item comes out first, labelled cycle 1.
                // For three results, i = 2 gives label 3 − 2 = 1, and i = 0 gives label 3 for the
                // first list item.
                for (int i = _DeviceStatusResponse.Count-1; i >= 0; i--)
                {
                    
                    // Append returns the same builder, so the assignment does not change which
                    // builder is used. The captions (InspectionCycle, DeviceInspected,
                    // QuoteAmount, RevisedQuoteAmount, Reason) come from obj, and the values come
                    // from the list entry.
                    _datarows = _datarows.Append(
                            "<table style='padding:0;border-collapse: collapse; max-width: 100%;' width='100%'><tr><td colspan='3' height='5' style='font-size: 10px;'>&nbsp;</td></tr><tr><td width='10px'>&nbsp;</td><td>" + obj.InspectionCycle + " " + ((_DeviceStatusResponse.Count)-(i)) + "</td><td width='10px'>&nbsp;</td></tr><tr><td colspan='3' height='5' style='font-size: 10px;'>&nbsp;</td></tr></table>"+
                            "<table style='padding:0;border-collapse: collapse; max-width: 100%;' width='100%'><tbody>" +
                            "<tr><td bgcolor='#f0f0f0' style='border-width: 1px;padding: 8px;border-style: solid;border-color: #f0f0f0;width:25%;font-family: Arial, Helvetica, sans-serif;font-size: 12px;'>" + obj.DeviceInspected + "</td>" +
                            "<td style='border-width: 1px;padding: 8px;border-style: solid;border-color: #ececec;width:75%;font-family: Arial, Helvetica, sans-serif;font-size: 12px;'>" + _DeviceStatusResponse[i].InspectedDevice + "</td></tr>" +
                            "<tr><td bgcolor='#f0f0f0' style='border-width: 1px;padding: 8px;border-style: solid;border-color: #f0f0f0;font-family: Arial, Helvetica, sans-serif;font-size: 12px;'>" + obj.QuoteAmount + "</td>" +
                            "<td style='border-width: 1px;padding: 8px;border-style: solid;border-color: #ececec;font-family: Arial, Helvetica, sans-serif;font-size: 12px;'>" + obj.CurrencyCode + " " + _DeviceStatusResponse[i].QuotedValue + "</td></tr>" +
                            "<tr><td bgcolor='#f0f0f0' style='border-width: 1px;padding: 8px;border-style: solid;border-color: #f0f0f0;font-family: Arial, Helvetica, sans-serif;font-size: 12px;'>" + obj.RevisedQuoteAmount + "</td>" +
                            "<td style='border-width: 1px;padding: 8px;border-style: solid;border-color: #ececec;font-family: Arial, Helvetica, sans-serif;font-size: 12px;'>" + obj.CurrencyCode + " " + _DeviceStatusResponse[i].InspectedValue + "</td></tr>" +
                            "<tr><td bgcolor='#f0f0f0' style='border-width: 1px;padding: 8px;border-style: solid;border-color: #f0f0f0;font-family: Arial, Helvetica, sans-serif;font-size: 12px;'>" + obj.Reason + "</td>" +
                            "<td style='border-width: 1px;padding: 8px;border-style: solid;border-color: #ececec;font-family: Arial, Helvetica, sans-serif;font-size: 12px;'>" + _DeviceStatusResponse[i].FailedTest + "</td></tr>" +
                            "</tbody></table><br/>"
                    );

                }

                _html = File.ReadAllText(HttpContext.Current.Server.MapPath(obj.TemplatePath));
                _html = _html.Replace("{{appBaseUrl}}", obj.appBaseUrl);
                _html = _html.Replace("{{OrderDetailID}}", obj.OrderDetailID.ToString());
                _html = _html.Replace("{{WebsiteAcceptURL}}", obj.WebsiteURL + obj.QuoteAcceptRejectUrl);
                _html = _html.Replace("{{WebsiteURL}}", obj.WebsiteURL);
                _html = _html.Replace("{{InspectedPrice}}", obj.InspectedPrice.ToString());
                _html = _html.Replace("{{CurrencySymbol}}", obj.CurrencyCode);
                _html = _html.Replace("{{CustomerName}}", obj.CustomerName);
                _html = _html.Replace("{{UserName}}", obj.UserName);
                _html = _html.Replace("{{ContactEmail}}", obj.ContactEmail);

                // The markup is written with single-quoted attributes, and every single quote is
                // turned into a double quote before insertion. The inserted values are part of the
                // builder at that point, so any apostrophe in them also becomes a double quote.
                _html = _html.Replace("{{datarows}}", _datarows.Replace("'", "\"").ToString());

                // The final inspection number equals the list count, matching the highest cycle
                // label written above.
                _html = _html.Replace("{{finalInspectionNumber}}", totalinspectioncycle.ToString());
                _html = _html.Replace("{{QuoteAutoAcceptDays}}", obj.QuoteAutoAcceptDays.ToString());
                _html = _html.Replace("{{PaymentWithinDays}}", obj.PaymentWithinDays?.ToString());
            }
            catch (Exception)
            {
                _html = string.Empty;
            }

            return _html;
        }

        /// <summary>
        /// Fills the device-tradeable template with identifiers, model names and free-text comments
        /// from obj.
        /// </summary>
        public static string ConvertHTML_DeviceTradeble(TemplateObject_DeviceTradeable obj)
        {
            string _html = string.Empty;
            try
            {
                _html = File.ReadAllText(HttpContext.Current.Server.MapPath(obj.TemplatePath));
                _html = _html.Replace("{{appBaseUrl}}", obj.appBaseUrl);
                _html = _html.Replace("{{UDI}}", obj.UDI);
                _html = _html.Replace("{{EmailID}}", obj.EmailID);
                _html = _html.Replace("{{DeviceModel}}", obj.DeviceModel);
                _html = _html.Replace("{{CurrentYear}}", DateTime.Now.ToString("yyyy"));
                _html = _html.Replace("{{DeviceMarketingName}}", obj.DeviceMarketingName);
                _html = _html.Replace("{{IMEI}}", obj.IMEI);
                _html = _html.Replace("{{Comments}}", obj.Comments);
            }
            catch (System.Exception)
            {
                _html = string.Empty;
            }

            return _html;
        }
        /// <summary>
        /// One shared cryptographic generator supplies every random index drawn by RandomString.
        /// </summary>
        private static readonly RandomNumberGenerator random = RandomNumberGenerator.Create();
        /// <summary>
        /// Returns a code of the given length by drawing each character on its own from the
        /// alphabet below. Zero gives an empty string, and a negative length makes
        /// Enumerable.Repeat throw.
        /// </summary>
        public static string RandomString(int length)
        {
            // The 34-character alphabet omits the letter O and the digit 0.
            const string chars = "ABCDEFGHIJKLMNPQRSTUVWXYZ123456789";
            return new string(Enumerable.Repeat(chars, length)
              .Select(s => s[NextIndex(s.Length)]).ToArray());
        }

        /// <summary>
        /// Turns four random bytes into an unsigned integer and reduces it modulo maxValue, giving
        /// a value from 0 to maxValue − 1. For example, 100 % 34 = 32, which picks '8' from the
        /// alphabet above.
        /// </summary>
        private static int NextIndex(int maxValue)
        {
            byte[] buffer = new byte[4];
            random.GetBytes(buffer);
            return (int)(BitConverter.ToUInt32(buffer, 0) % (uint)maxValue);
        }

        /// <summary>
        /// Fills a template with a user name and password only; the path comes from the model.
        /// </summary>
        public static string ConvertHTML_UserDetails(UserModel obj)
        {
            string _html = string.Empty;
            try
            {
                _html = File.ReadAllText(HttpContext.Current.Server.MapPath(obj.TemplatePath));
                _html = _html.Replace("{{UserName}}", obj.UserName);
                _html = _html.Replace("{{Password}}", obj.Password);

            }
            catch (System.Exception)
            {
                _html = string.Empty;
            }

            return _html;
        }



        /// <summary>
        /// Fills the device-diagnostics invitation, building a link whose partner, store and user
        /// values are encrypted.
        /// </summary>
        public static string ConvertHTML_DeviceDiagnostics(DeviceDiagnosticModel _obj)
        {
            string _html = string.Empty;
            string templatePath = "";
            // These lines run before the try block, so a missing MailTemplateFolder setting throws
            // to the caller instead of producing an empty string.
            string MailTempPath = System.Configuration.ConfigurationManager.AppSettings["MailTemplateFolder"].ToString();
            string _WebsiteURL = "";
            // Language 0 is treated as language 1, both for the template folder and for the asset
            // base URL.
            var _LanguageID = _obj.LanguageID == 0 ? 1 : _obj.LanguageID;

            // The partner ID is a string here, and only the exact text "0" selects the default
            // template; any other value, including an empty string, builds a partner path.
            if (_obj.EnterprisePartnerID != "0")
            {
                
                templatePath = MailTempPath + _obj.EnterprisePartnerID + "/" + _LanguageID + System.Configuration.ConfigurationManager.AppSettings["DeviceDiagnosticsTemplatepath"].ToString();
                _WebsiteURL = _obj.DeviceDiagnosticURL;
            }
            else
            {
                // In the default branch _WebsiteURL stays empty, so the replacements below change
                // nothing and {{WebsiteURL}} becomes an empty string.
                templatePath = MailTempPath + "DefaultTemplate" + System.Configuration.ConfigurationManager.AppSettings["DeviceDiagnosticsTemplatepath"].ToString();
            }
            // The scheme, host and port of the current request are the base for image and asset
            // links in the email.
            var baseUrl = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + "/";
            try
            {

                // Each value is encrypted with CryptoLib.Crypto.EncryptString and then URL-encoded
                // before it replaces its placeholder in the partner's link.
                _WebsiteURL = _WebsiteURL.Replace("{{EnterprisePartnerID}}", HttpContext.Current.Server.UrlEncode(CryptoLib.Crypto.EncryptString((_obj.EnterprisePartnerID))));
                _WebsiteURL = _WebsiteURL.Replace("{{StoreID}}", HttpContext.Current.Server.UrlEncode(CryptoLib.Crypto.EncryptString(_obj.StoreID)));
                _WebsiteURL = _WebsiteURL.Replace("{{StoreType}}", HttpContext.Current.Server.UrlEncode(CryptoLib.Crypto.EncryptString(_obj.StoreType)));
                // With a null UserID the {{UserID}} placeholder is left in the link as is.
                if (_obj.UserID != null)
                    _WebsiteURL = _WebsiteURL.Replace("{{UserID}}", HttpContext.Current.Server.UrlEncode(CryptoLib.Crypto.EncryptString(_obj.UserID)));


                _html = File.ReadAllText(HttpContext.Current.Server.MapPath(templatePath));
                // The asset base is the request authority, then the folder setting without its
                // leading "~" and "/", then partner ID and language. With folder "~/T/", partner 5
                // and language 0 it ends in "T/5/1", and the default case still appends partner
                // "0".
                _html = _html.Replace("{{appBaseUrl}}", baseUrl + (MailTempPath.TrimStart('~', '/')) + _obj.EnterprisePartnerID + "/" + _LanguageID);
                _html = _html.Replace("{{WebsiteURL}}", _WebsiteURL);
            }
            catch (Exception)
            {
                _html = string.Empty;
            }

            return _html;
        }

        /// <summary>
        /// Fills the warehouse-inspected email. For a partner, the site URL and contact email come
        /// from a WebsiteURL.json file in that partner's language folder.
        /// </summary>
        public static string ConvertHTML_WarehouseInspected(WarehouseInspected obj)
        {
            string _html = string.Empty;
            string templatePath = "";
            string MailTempPath = System.Configuration.ConfigurationManager.AppSettings["MailTemplateFolder"].ToString();
            string WebsiteURL = "";
            string ContactEmail = "";
            var _LanguageID = obj.LanguageID == 0 ? 1 : obj.LanguageID;
            // Any category whose numeric value is above mobile phones uses the "_ITAD" variant of
            // the language folder, for example ".../5/1_ITAD" instead of ".../5/1".
            string ITADFolderName = obj.DeviceCategoryID > (int)DeviceCategory.MobilePhones ? "_ITAD" : "";
            if (obj.EnterprisePartnerID > 0)
            {
                templatePath = MailTempPath + obj.EnterprisePartnerID + "/" + _LanguageID + ITADFolderName + System.Configuration.ConfigurationManager.AppSettings["WarehouseInspectedTemplatepath"].ToString();
                // Reading and parsing the JSON file happens outside the try block, so a missing or
                // invalid file throws to the caller. The default branch leaves WebsiteURL and
                // ContactEmail empty.
                WebsiteCommon warehouseEnterpriseData = Newtonsoft.Json.JsonConvert.DeserializeObject<WebsiteCommon>(System.IO.File.ReadAllText(HttpContext.Current.Server.MapPath(MailTempPath + obj.EnterprisePartnerID + "/" + _LanguageID + "/WebsiteURL.json")));
                WebsiteURL = warehouseEnterpriseData.WebsiteURL;
                ContactEmail = warehouseEnterpriseData.ContactEmail;
            }
            else
            {
                templatePath = MailTempPath + "DefaultTemplate" + System.Configuration.ConfigurationManager.AppSettings["WarehouseInspectedTemplatepath"].ToString();
            }

            // This method writes an information message after a successful fill and an error
            // message with the exception text on failure.
            FileLogger.FileLogger _fileLogger = FileLogger.FileLogger.SingleInstance;
            var baseUrl = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + "/";
            try
            {
                _html = File.ReadAllText(HttpContext.Current.Server.MapPath(templatePath));
                _html = _html.Replace("{{OrderDetailID}}", obj.OrderDetailID.ToString());
                _html = _html.Replace("{{clientName}}", obj.ClientName);
                _html = _html.Replace("{{appBaseUrl}}", baseUrl + (MailTempPath.TrimStart('~', '/')) + obj.EnterprisePartnerID + "/" + _LanguageID);
                _html = _html.Replace("{{UserEmail}}", obj.EmailAddress);
                _html = _html.Replace("{{WebsiteURL}}", WebsiteURL);
                _html = _html.Replace("{XXXX}", obj.OrderDetailID.ToString());
                _html = _html.Replace("{{ContactEmail}}", ContactEmail);
                _html = _html.Replace("{{CurrencySymbol}}", obj.CurrencyCode);
                // The quote amount goes through Convert.ToInt64 before insertion, so the email
                // shows no fractional part.
                _html = _html.Replace("{{QuotedPrice}}", Convert.ToInt64(obj.QuoteAmount).ToString());
                _html = _html.Replace("{{DeviceQuoted}}", obj.DeviceQuoted);
                _html = _html.Replace("{{PaymentWithinDays}}", obj.PaymentWithinDays?.ToString());
                _fileLogger.LogMessage("API:ConvertHTML_FMIPLocked, Method : ConvertHTML_FMIPLocked, templatepath : " + HttpContext.Current.Server.MapPath(templatePath) + ", baseurl:" + baseUrl + (MailTempPath.TrimStart('~', '/')) + obj.EnterprisePartnerID + "/" + _LanguageID, MessageType.Information);
            }
            catch (Exception ex)
            {
                _html = string.Empty;
                _fileLogger.LogMessage("API:ConvertHTML_FMIPLocked, Method : ConvertHTML_FMIPLocked, Exception:" + ex.ToString(), MessageType.Error);
            }

            return _html;
        }

        public static string ConvertHTML_FMIPLocked(WarehouseInspected obj)
        {
            string _html = string.Empty;
            string templatePath = "";
            string MailTempPath = System.Configuration.ConfigurationManager.AppSettings["MailTemplateFolder"].ToString();
            string WebsiteURL = "";
            string ContactEmail = "";
            var _LanguageID = obj.LanguageID == 0 ? 1 : obj.LanguageID;
            string ITADFolderName = obj.DeviceCategoryID > (int)DeviceCategory.MobilePhones ? "_ITAD" : "";
            if (obj.EnterprisePartnerID > 0)
            {

                // For a partner, the status "WarehouseFMIPUnLocked" (exact, case-sensitive match)
                // picks the unresolved template, and any other status picks the locked one. The
                // default branch always uses the locked template.
                if (obj.OrderDetailStatus != "WarehouseFMIPUnLocked")
                {
                    templatePath = MailTempPath + obj.EnterprisePartnerID + "/" + _LanguageID + ITADFolderName + System.Configuration.ConfigurationManager.AppSettings["FMIPLockedTemplatePath"].ToString();
                }
                else
                {
                    templatePath = MailTempPath + obj.EnterprisePartnerID + "/" + _LanguageID + ITADFolderName + System.Configuration.ConfigurationManager.AppSettings["FMIPLockedUnResolvedPath"].ToString();
                }
                WebsiteURL = obj.WebsiteUrl;
                ContactEmail = obj.ContactEmail;
            }
            else
            {
                templatePath = MailTempPath + "DefaultTemplate" + System.Configuration.ConfigurationManager.AppSettings["FMIPLockedTemplatePath"].ToString();

            }
            var baseUrl = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + "/";
            try
            {
                _html = File.ReadAllText(HttpContext.Current.Server.MapPath(templatePath));
                _html = _html.Replace("{{OrderDetailID}}", obj.OrderDetailID.ToString());
                _html = _html.Replace("{{clientName}}", obj.ClientName);
                _html = _html.Replace("{{DeviceQuoted}}", obj.DeviceQuoted);
                _html = _html.Replace("{{QuotedPrice}}", Convert.ToInt64(obj.QuoteAmount).ToString());
                _html = _html.Replace("{{appBaseUrl}}", baseUrl + (MailTempPath.TrimStart('~', '/')) + obj.EnterprisePartnerID + "/" + _LanguageID);
                _html = _html.Replace("{{UserEmail}}", obj.EmailAddress);
                _html = _html.Replace("{{WebsiteURL}}", WebsiteURL);
                _html = _html.Replace("{{CurrencySymbol}}", obj.CurrencyCode.ToString());
                _html = _html.Replace("{XXXX}", obj.OrderDetailID.ToString());
                _html = _html.Replace("{{ContactEmail}}", ContactEmail);
                // {{x}} receives the number of days the lock has stayed unresolved.
                _html = _html.Replace("{{x}}", obj.UnresolvedFMipDays.ToString());
                // The help link depends on category and the normalised language, and it is empty
                // when GetRemoveFMIPLockUrl has no match.
                _html = _html.Replace("{{FMIPLockURL}}", GetRemoveFMIPLockUrl(obj.DeviceCategoryID, _LanguageID));

            }
            catch (Exception)
            {
                _html = string.Empty;
            }

            return _html;
        }

        /// <summary>
        /// Fills the unexpected-device email, which reports a mismatch and offers a new order with
        /// its own model, amount and validity date.
        /// </summary>
        public static string ConvertHTML_Unexpected(WarehouseInspected obj)
        {
            string _html = string.Empty;
            string templatePath = "";
            string MailTempPath = System.Configuration.ConfigurationManager.AppSettings["MailTemplateFolder"].ToString();
            string WebsiteURL = "";
            string ContactEmail = "";

            // The validity date is the quoted date plus QuoteAutoAcceptDays, formatted
            // day/month/year with the invariant culture, for example a quoted date plus 14 days.
            // Zero or negative days give the text "Not available".
            string ValidUpto = (obj.QuoteAutoAcceptDays > 0) ? obj.QuotedDate.AddDays(obj.QuoteAutoAcceptDays).ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture) : "Not available";
            // The mismatch path template comes from configuration and must exist, because this
            // line runs outside the try block.
            string MismatchURL = System.Configuration.ConfigurationManager.AppSettings["DeviceMismatchUrl"].ToString();

            var _LanguageID = obj.LanguageID == 0 ? 1 : obj.LanguageID;
            string ITADFolderName = obj.DeviceCategoryID > (int)DeviceCategory.MobilePhones ? "_ITAD" : "";
            if (obj.EnterprisePartnerID > 0)
            {
                templatePath = MailTempPath + obj.EnterprisePartnerID + "/" + _LanguageID + ITADFolderName + System.Configuration.ConfigurationManager.AppSettings["UnexpectedTemplatePath"].ToString();
                WebsiteURL = obj.WebsiteUrl;
                ContactEmail = obj.ContactEmail;

                // Partner ID and new order ID are Base64-encoded as UTF-8 text before they go into
                // the path; for example "12" becomes "MTI=". In the default branch the
                // placeholders stay in the path unreplaced.
                var encodedEnterprisePartnerID = Base64Encode(obj.EnterprisePartnerID.ToString());
                var encodedNewOrderDetailID = Base64Encode(obj.NewOrderDetailID.ToString());
                MismatchURL = MismatchURL.Replace("{{EnterprisePartnerID}}", encodedEnterprisePartnerID);
                MismatchURL = MismatchURL.Replace("{{OrderDetailID}}", encodedNewOrderDetailID);
            }
            else
            {
                templatePath = MailTempPath + "DefaultTemplate" + System.Configuration.ConfigurationManager.AppSettings["UnexpectedTemplatePath"].ToString();
            }

            var baseUrl = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + "/";
            try
            {
                _html = File.ReadAllText(HttpContext.Current.Server.MapPath(templatePath));
                _html = _html.Replace("{{OrderDetailID}}", obj.OrderDetailID.ToString());
                _html = _html.Replace("{{clientName}}", obj.ClientName);
                _html = _html.Replace("{{DeviceQuoted}}", obj.DeviceQuoted);
                _html = _html.Replace("{{QuotedPrice}}", Convert.ToInt64(obj.QuoteAmount).ToString());
                _html = _html.Replace("{{appBaseUrl}}", baseUrl + (MailTempPath.TrimStart('~', '/')) + obj.EnterprisePartnerID + "/" + _LanguageID);
                _html = _html.Replace("{{UserEmail}}", obj.EmailAddress);
                _html = _html.Replace("{{WebsiteURL}}", WebsiteURL);
                _html = _html.Replace("{{CurrencySymbol}}", obj.CurrencyCode.ToString());
                _html = _html.Replace("{XXXX}", obj.OrderDetailID.ToString());
                _html = _html.Replace("{{ContactEmail}}", ContactEmail);
                _html = _html.Replace("{{x}}", obj.UnresolvedFMipDays?.ToString());
                _html = _html.Replace("{{NewOrderDetailID}}", obj.NewOrderDetailID.ToString());
                _html = _html.Replace("{{NewDeviceQuoted}}", obj.NewDeviceModel);
                _html = _html.Replace("{{ValidUpto}}", ValidUpto);
                _html = _html.Replace("{{NewQuotedAmount}}", Convert.ToString(obj.RevisedQuoteAmount));
                // The mismatch link is the site URL followed by the path, so for the default
                // template, where the site URL is empty, only the path is inserted.
                _html = _html.Replace("{{WebsiteDeviceMismatch}}", WebsiteURL + MismatchURL);
            }
            catch (Exception)
            {
                _html = string.Empty;
            }

            return _html;
        }

        /// <summary>
        /// Fills the licence-usage alert for an enterprise client from a single template at a fixed
        /// configured path, with no partner or language folders.
        /// </summary>
        public static string ConvertHTML_WarehouseXLitePercentageUsed(WarehouseLite_VolumeConsume_EmailModel obj)
        {
            string _html = string.Empty;
            string templatePath = "";
            string MailTempPath = System.Configuration.ConfigurationManager.AppSettings["MailTemplateFolder"].ToString();
            string WebsiteURL = "";

            templatePath = MailTempPath + System.Configuration.ConfigurationManager.AppSettings["WarehouseXLite_CreditUsageAlert_LicenceConsumed_Path"].ToString();


            var EnterPriseClientEmailAddress = obj._WarehouseLite_VolumeConsume.EnterPriseClientEmailAddress;

            var baseUrl = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + "/";
            try
            {
                _html = File.ReadAllText(HttpContext.Current.Server.MapPath(templatePath));
                _html = _html.Replace("{{clientName}}", Convert.ToString(obj._WarehouseLite_VolumeConsume.EnterPriseClientName));
                _html = _html.Replace("{{CrediteLimit}}", Convert.ToString(obj._WarehouseLite_VolumeConsume.EnterPriseClientLicenceVolume));
                _html = _html.Replace("{{CrediteUsed}}", Convert.ToString(obj._WarehouseLite_VolumeConsume.VolumeConsumed));
                // Remaining credit is licence volume minus volume consumed, for example 100 − 80 =
                // 20. Consumption above the volume gives a negative figure rather than being
                // clamped.
                _html = _html.Replace("{{CrediteRemaining}}", Convert.ToString(obj._WarehouseLite_VolumeConsume.EnterPriseClientLicenceVolume- obj._WarehouseLite_VolumeConsume.VolumeConsumed));
                _html = _html.Replace("{{WebsiteURL}}", WebsiteURL);
            }
            catch (Exception)
            {
                _html = string.Empty;
            }

            return _html;
        }

        /// <summary>
        /// Fills the fixed DefaultTemplate/ResetPassword.html with the client name, the new
        /// password and the contact email.
        /// </summary>
        public static string ConvertHTML_ResetPassword(WarehouseInspected obj, string password)
        {
            string _html = string.Empty;
            string templatePath = "";
            string MailTempPath = System.Configuration.ConfigurationManager.AppSettings["MailTemplateFolder"].ToString();
            string ContactEmail = "";
            templatePath = MailTempPath + "DefaultTemplate/ResetPassword.html";
            ContactEmail = obj.ContactEmail;
            // Unlike the partner templates, the asset base here points at the DefaultTemplate
            // folder itself.
            var baseUrl = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + "/" + (MailTempPath.TrimStart('~', '/')) + "DefaultTemplate";
            try
            {
                _html = File.ReadAllText(HttpContext.Current.Server.MapPath(templatePath));
                _html = _html.Replace("{{CustomerName}}", Convert.ToString(obj.ClientName));
                // The password is written into the {{SecretCode}} placeholder of the reset
                // template.
                _html = _html.Replace("{{SecretCode}}", Convert.ToString(password));
                _html = _html.Replace("{{ContactEmail}}", ContactEmail);
                _html = _html.Replace("{{appBaseUrl}}", baseUrl);

            }
            catch (Exception)
            {
                _html = string.Empty;
            }

            return _html;
        }

        /// <summary>
        /// Fills the alert sent when the whole licence volume is used, from its own configured
        /// path, with the same credit figures as the percentage alert.
        /// </summary>
        public static string ConvertHTML_WarehouseXLiteFullLicenceUsed(WarehouseLite_VolumeConsume_EmailModel obj)
        {
            string _html = string.Empty;
            string templatePath = "";
            string MailTempPath = System.Configuration.ConfigurationManager.AppSettings["MailTemplateFolder"].ToString();
            string WebsiteURL = "";

            templatePath = MailTempPath + System.Configuration.ConfigurationManager.AppSettings["WarehouseXLite_CreditUsageAlert_FullLicenceConsumed_Path"].ToString();

            var EnterPriseClientEmailAddress = obj._WarehouseLite_VolumeConsume.EnterPriseClientEmailAddress;

            var baseUrl = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + "/";
            try
            {
                _html = File.ReadAllText(HttpContext.Current.Server.MapPath(templatePath));
                _html = _html.Replace("{{clientName}}", Convert.ToString(obj._WarehouseLite_VolumeConsume.EnterPriseClientName));
                _html = _html.Replace(" {{CrediteLimit}}", Convert.ToString(obj._WarehouseLite_VolumeConsume.EnterPriseClientLicenceVolume));
                _html = _html.Replace("{{CrediteUsed}}", Convert.ToString(obj._WarehouseLite_VolumeConsume.VolumeConsumed));
                // Remaining credit is computed as licence volume minus consumed, so when the
                // volume is fully used it shows zero or a negative value.
                _html = _html.Replace("{{CrediteRemaining}}", Convert.ToString(obj._WarehouseLite_VolumeConsume.EnterPriseClientLicenceVolume - obj._WarehouseLite_VolumeConsume.VolumeConsumed));
                _html = _html.Replace("{{WebsiteURL}}", WebsiteURL);
            }
            catch (Exception)
            {
                _html = string.Empty;
            }

            return _html;
        }

        /// <summary>
        /// Fills the enterprise client account email with the client name and the plain-text
        /// username and password from the model.
        /// </summary>
        public static string ConvertHTML_EnterpriseClientUserCreation(WarehouseXLite_EnterpriseModel obj)
        {
            string _html = string.Empty;
            string templatePath = "";
            string MailTempPath = System.Configuration.ConfigurationManager.AppSettings["MailTemplateFolder"].ToString();

            templatePath = MailTempPath + System.Configuration.ConfigurationManager.AppSettings["WarehouseXLite_UserAccountDetails_Path"].ToString();

            var EmailAddress = obj.EmailAddress;

            var baseUrl = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + "/";
            try
            {
                _html = File.ReadAllText(HttpContext.Current.Server.MapPath(templatePath));
                _html = _html.Replace("{{clientName}}", Convert.ToString(obj.EnterPriseClientName));
                _html = _html.Replace("{{Client_UserName}}", Convert.ToString(obj.Username));
                _html = _html.Replace("{{Client_UserPassword}}", Convert.ToString(obj.Password));
            }
            catch (Exception)
            {
                _html = string.Empty;
            }

            return _html;
        }

        /// <summary>
        /// Fills the lost/stolen email with both the original and the revised quote amounts.
        /// </summary>
        public static string ConvertHTML_LostStolen(WarehouseInspected obj)
        {
            string _html = string.Empty;
            string templatePath = "";
            string MailTempPath = System.Configuration.ConfigurationManager.AppSettings["MailTemplateFolder"].ToString();
            string WebsiteURL = "";
            string ContactEmail = "";
            var _LanguageID = obj.LanguageID == 0 ? 1 : obj.LanguageID;
            string ITADFolderName = obj.DeviceCategoryID > (int)DeviceCategory.MobilePhones ? "_ITAD" : "";
            if (obj.EnterprisePartnerID > 0)
            {
                templatePath = MailTempPath + obj.EnterprisePartnerID + "/" + _LanguageID + ITADFolderName + System.Configuration.ConfigurationManager.AppSettings["LostStolenTemplatePath"].ToString();
                WebsiteURL = obj.WebsiteUrl;
                ContactEmail = obj.ContactEmail;
            }
            else
            {
                templatePath = MailTempPath + "DefaultTemplate" + System.Configuration.ConfigurationManager.AppSettings["LostStolenTemplatePath"].ToString();
            }
            var baseUrl = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + "/";
            try
            {
                _html = File.ReadAllText(HttpContext.Current.Server.MapPath(templatePath));
                _html = _html.Replace("{{OrderDetailID}}", obj.OrderDetailID.ToString());
                _html = _html.Replace("{{clientName}}", obj.ClientName);
                // This template's placeholder is {{Devicequoted}} with a lower-case q, which
                // differs from the {{DeviceQuoted}} used by the other templates.
                _html = _html.Replace("{{Devicequoted}}", obj.DeviceQuoted);
                _html = _html.Replace("{{RevisedQuoteAmount}}", obj.RevisedQuoteAmount.ToString());
                _html = _html.Replace("{{QuoteAmount}}", obj.QuoteAmount.ToString());
                _html = _html.Replace("{{appBaseUrl}}", baseUrl + (MailTempPath.TrimStart('~', '/')) + obj.EnterprisePartnerID + "/" + _LanguageID);
                _html = _html.Replace("{{UserEmail}}", obj.EmailAddress);
                _html = _html.Replace("{{WebsiteURL}}", WebsiteURL);
                _html = _html.Replace("{{CurrencySymbol}}", obj.CurrencyCode.ToString());
                _html = _html.Replace("{XXXX}", obj.OrderDetailID.ToString());
                _html = _html.Replace("{{ContactEmail}}", ContactEmail);

            }
            catch (Exception)
            {
                _html = string.Empty;
            }

            return _html;
        }
        /// <summary>
        /// Fills either the quote-confirmed or the quote-rejected template, chosen by obj.Status,
        /// with site and contact values taken straight from the model.
        /// </summary>
        public static string ConvertHTML_QuoteAcceptReject(ModelLayer_Transaction.WarehouseQuoteConfirmModel obj)
        {
            string _html = string.Empty;
            string templatePath = "";
            string MailTempPath = System.Configuration.ConfigurationManager.AppSettings["MailTemplateFolder"].ToString();
            var _LanguageID = obj.LanguageID == 0 ? 1 : obj.LanguageID;
            string ITADFolderName = obj.DeviceCategoryID > (int)DeviceCategory.MobilePhones ? "_ITAD" : "";
            // A true Status picks the confirm template and a false one picks the reject template;
            // both names come from configuration before the try block.
            string templateName = obj.Status ? System.Configuration.ConfigurationManager.AppSettings["QuoteConfirmtemplatepath"].ToString() : System.Configuration.ConfigurationManager.AppSettings["QuoteRejecttemplatepath"].ToString();
            if (obj.EnterprisePartnerID > 0)
            {
                templatePath = MailTempPath + obj.EnterprisePartnerID + "/" + _LanguageID + ITADFolderName + templateName;
            }
            else
            {
                templatePath = MailTempPath + "DefaultTemplate" + templateName;
            }

            var baseUrl = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + "/";
            try
            {
                _html = File.ReadAllText(HttpContext.Current.Server.MapPath(templatePath));
                _html = _html.Replace("{{OrderDetailID}}", obj.OrderDetailID.ToString());
                _html = _html.Replace("{{clientName}}", obj.ClientName);
                _html = _html.Replace("{{appBaseUrl}}", baseUrl + (MailTempPath.TrimStart('~', '/')) + obj.EnterprisePartnerID + "/" + _LanguageID);
                _html = _html.Replace("{{UserEmail}}", obj.EmailAddress);
                _html = _html.Replace("{{WebsiteURL}}", obj.WebsiteURL);
                _html = _html.Replace("{{ContactEmail}}", obj.ContactEmail);
                _html = _html.Replace("{{FailedTest}}", obj.FailedTest);
                _html = _html.Replace("{{CurrencySymbol}}", obj.CurrencySymbol);
                _html = _html.Replace("{{DeviceQuoted}}", obj.DeviceQuoted);
                // A non-empty price string is parsed as a double in the current culture and
                // rounded to the nearest whole number, with ties to even, for example "99.5" gives
                // 100 and "100.5" gives 100. An empty or null price leaves the placeholder blank,
                // and an unparsable one throws and returns an empty string.
                _html = _html.Replace("{{QuotedPrice}}", !string.IsNullOrEmpty(obj.QuotedPrice) ? Convert.ToInt64(Convert.ToDouble(obj.QuotedPrice)).ToString() : obj.QuotedPrice);
                _html = _html.Replace("{{Inspected}}", !string.IsNullOrEmpty(obj.InspectedPrice) ? Convert.ToInt64(Convert.ToDouble(obj.InspectedPrice)).ToString() : obj.InspectedPrice);
                _html = _html.Replace("{{PaymentWithinDays}}", obj.PaymentWithinDays?.ToString());
                _html = _html.Replace("{XXXX}", obj.OrderDetailID.ToString());
            }
            catch (Exception)
            {
                _html = string.Empty;
            }

            return _html;
        }


        /// <summary>
        /// Draws barcodeData as a GIF and returns it as Base64, or null if the drawing returns no
        /// bytes. A null barcodeData throws at Trim in every branch.
        /// </summary>
        public static string BarcodeAsBytes(string barcodeData, SelsaNor_ModelLayer.Enums.BarcodeType BarcodeTypeName, string OrderDetailID = "100")
        {
            // Data Matrix codes let the library pick the symbol size (AUTO), one pixel per module.
            if (BarcodeTypeName == SelsaNor_ModelLayer.Enums.BarcodeType.DataMatrix)
            {
                DataMatrix dataMatrix = new DataMatrix()
                {
                    Format = DataMatrixFormat.AUTO,
                    Data = barcodeData.Trim(),
                    UOM = UnitOfMeasure.PIXEL,
                    ModuleSize = 1,
                    RightMargin = 6,
                    ImageFormat = ImageFormat.Gif,
                };

                byte[] result = dataMatrix.drawBarcodeAsBytes();
                if (result != null)
                {
                    return Convert.ToBase64String(result);
                }
                return null;
            }
            else if (BarcodeTypeName == SelsaNor_ModelLayer.Enums.BarcodeType.CODE_128)
            {
                // The Code 128 branch draws the same image twice: once to a file and once as bytes
                // for the return value.
                Linear _Linear = new Linear()
                {
                    Type = BarcodeLib.Barcode.Linear.BarcodeType.CODE128,
                    ShowText = false,
                    Data = barcodeData.Trim(),
                    UOM = UnitOfMeasure.PIXEL,
                    BarWidth = -0.8f,
                    BarHeight = 1f,
                    Format = ImageFormat.Gif
                };

                // The file goes into the mail template folder and is named after OrderDetailID, so
                // with the default argument every call writes "100.gif" and overwrites the
                // previous file.
                var templatePath = System.Configuration.ConfigurationManager.AppSettings["MailTemplateFolder"].ToString();
                var filepath = HttpContext.Current.Server.MapPath(templatePath + OrderDetailID + ".gif");

                _Linear.drawBarcode(filepath);
                var result = _Linear.drawBarcodeAsBytes();
                if (result != null)
                {
                    return Convert.ToBase64String(result);
                }
                return null;
            }
            else
            {
                // Any other barcode type falls back to Code 128 with the same settings but writes
                // no file.
                var result = new Linear
                {
                    Type = BarcodeLib.Barcode.Linear.BarcodeType.CODE128,
                    ShowText = false,
                    Data = barcodeData.Trim(),
                    UOM = UnitOfMeasure.PIXEL,
                    BarWidth = -0.8f,
                    BarHeight = 1f,
                    Format = ImageFormat.Gif
                }.drawBarcodeAsBytes();
                if (result != null)
                {
                    return Convert.ToBase64String(result);
                }
                return null;
            }
        }


        /// <summary>
        /// Converts an HTML string to PDF by piping it through the external program at
        /// _htmltopdfexePath. It returns the bytes, tries to save them to FullFilePath, and throws
        /// when the program exits with a code other than 0 or 1.
        /// </summary>
        public static byte[] ConvertHtmlStringPDF(string htmlCode, string _htmltopdfexePath, string FullFilePath, string orientation = "", string margin = "",string pagesize="")
        {
            var startInfo = new ProcessStartInfo
            {
                FileName = _htmltopdfexePath,
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };

            string _args;
            // A non-empty margin selects a fixed argument set with zoom 1.5 and A4 pages, and in
            // that case orientation and pagesize are ignored.
            if (!string.IsNullOrEmpty(margin))
            {
                _args = "-q -n ";
                _args = _args + "--zoom 1.5 ";
                _args = _args + "--encoding utf-8 ";
                _args = _args + "--page-size A4 ";
                // The two trailing dashes go with the code below, which sends the HTML on standard
                // input and reads the PDF from standard output.
                _args = _args + " - -";
            }
            else
            {
                _args = "-q -n ";
                _args = _args + "--disable-smart-shrinking ";
                // Only an exact empty string gives A4. A null pagesize takes the other branch and
                // ends up as an empty size value after the null-to-empty step.
                if (pagesize == "")
                {
                    _args = _args + "--page-size A4 ";
                }
                else
                {
                    // Page size and orientation are cut down to letters and digits before they are
                    // put on the command line, for example "A4; x" becomes "A4x".
                    _args = _args + "--page-size " + Regex.Replace(pagesize ?? string.Empty, "[^A-Za-z0-9]", "") + " ";
                }
                _args = _args + "--encoding utf-8 ";
                if (!string.IsNullOrEmpty(orientation))
                {
                    _args = _args + "--orientation " + Regex.Replace(orientation, "[^A-Za-z0-9]", "") + " ";
                }

                // Page numbering starts from an offset of 1.
                _args = _args + "--page-offset 1";
                _args = _args + " - -";
            }

            startInfo.Arguments = _args;

            var process = Process.Start(startInfo);
            // Standard error is read asynchronously and discarded, so a full error pipe cannot
            // stall the program while this thread reads standard output.
            process.BeginErrorReadLine();

            //write and close input
            using (StreamWriter streamWriter = new StreamWriter(process.StandardInput.BaseStream, Encoding.UTF8))
            {
                streamWriter.AutoFlush = true;
                // Disposing the writer closes standard input, which tells the program the whole
                // HTML has arrived; it may not finish writing output before that.
                streamWriter.Write(htmlCode);
            }

            byte[] buffer = new byte[32768];
            byte[] file;

            using (var ms = new MemoryStream())
            {
                while (true)
                {
                    // Standard output is read in 32 KB chunks until the stream ends, and all of it
                    // is collected before waiting for exit, so the program never blocks on a full
                    // output pipe.
                    int read = process.StandardOutput.BaseStream.Read(buffer, 0, buffer.Length);
                    if (read <= 0)
                        break;
                    ms.Write(buffer, 0, read);
                }

                file = ms.ToArray();
            }

            // wait or exit
            process.StandardOutput.Close();
            int timeoutInSeconds = 30;
            const int millisecondsInSecond = 1000;
            int timeoutMilliseconds = timeoutInSeconds * millisecondsInSecond;
            // After output is drained the process gets 30 seconds to exit; if it has not exited by
            // then it is killed and waited on, so ExitCode can be read.
            if (!process.WaitForExit(timeoutMilliseconds))
            {
                process.Kill();
                process.WaitForExit();
            }

            // read the exit code, close process
            int returnCode = process.ExitCode;
            process.Close();
            process.Dispose();

            // if 0 or 1, it worked
            // so return the file
            if (returnCode == 0 || returnCode == 1)
            {
                try
                {
                    // The save to disk is best effort: a write failure is swallowed and the PDF
                    // bytes are still returned.
                    File.WriteAllBytes(FullFilePath, file);
                }
                catch (Exception)
                {

                }

                return file;
            }

            // Exit codes other than 0 and 1 throw, with the code in the message; the output read
            // so far is discarded.
            throw new Exception(string.Format("Could not create PDF, returnCode:{0}", returnCode));
        }
        /// <summary>
        /// Encodes the text as UTF-8 and then as Base64; for example "12" gives "MTI=". A null
        /// argument throws.
        /// </summary>
        public static string Base64Encode(string plainText)
        {
            var plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
            return System.Convert.ToBase64String(plainTextBytes);
        }

        /// <summary>
        /// Reverses Base64Encode. Input that is not valid Base64 throws a FormatException, which is
        /// not caught here.
        /// </summary>
        public static string Base64Decode(string base64EncodedData)
        {
            var base64EncodedBytes = System.Convert.FromBase64String(base64EncodedData);
            return System.Text.Encoding.UTF8.GetString(base64EncodedBytes);
        }

        /// <summary>
        /// Fills the lock-removed email from the order-completion model, putting obj.Model into
        /// {{ModelName}} without make or capacity.
        /// </summary>
        public static string ConvertHTML_FMIPUnlocked(TemplateObject_CompleteOrder obj)
        {
            string _html = string.Empty;
            try
            {
                _html = File.ReadAllText(HttpContext.Current.Server.MapPath(obj.TemplatePath));
                _html = _html.Replace("{{appBaseUrl}}", obj.appBaseUrl);
                _html = _html.Replace("{{QuotedPrice}}", obj.QuotedPrice);
                _html = _html.Replace("{{OrderDetailID}}", obj.OrderDetailID);
                _html = _html.Replace("{{ModelName}}", obj.Model);
                _html = _html.Replace("{{UserName}}", obj.UserName);
                _html = _html.Replace("{{clientName}}", obj.ClientName);
                _html = _html.Replace("{{CurrencySymbol}}", obj.CurrencySymbol);
                _html = _html.Replace("{{ContactEmail}}", obj.ContactEmail);
                _html = _html.Replace("{{WebsiteURL}}", obj.WebsiteURL);
            }
            catch (System.Exception)
            {
                _html = string.Empty;
            }

            return _html;
        }

        /// <summary>
        /// Returns a help link for removing a device lock, chosen by language and device category.
        /// Any other language or category gives an empty string.
        /// </summary>
        public static string GetRemoveFMIPLockUrl(int DeviceCategoryID, int LanguageID)
        {
            string removeFMIPLockUrl = string.Empty;
            // Language 1 uses the English set of links.
            if (LanguageID == 1)
            {
                switch (DeviceCategoryID)
                {
                    case (int)DeviceCategory.MobilePhones:
                        removeFMIPLockUrl = "https://support.apple.com/kb/ph19302?locale=en_US"; break;
                    case (int)DeviceCategory.Tablets:
                        removeFMIPLockUrl = "https://support.apple.com/en-us/HT208987"; break;
                    case (int)DeviceCategory.Ultrabooks:
                        removeFMIPLockUrl = "https://support.apple.com/en-us/HT208987"; break;
                    case (int)DeviceCategory.LaptopsWindows:
                        removeFMIPLockUrl = "https://support.apple.com/en-us/HT205009"; break;
                }
            }
            // This check is separate from the one above, not an else branch, so if it matches it
            // overwrites any link set there. Its phone link is the same as the English one.
            if (LanguageID == (int)LanguageId.NLBE || LanguageID == (int)LanguageId.NLNL)
            {
                switch (DeviceCategoryID)
                {
                    case (int)DeviceCategory.MobilePhones:
                        removeFMIPLockUrl = "https://support.apple.com/kb/ph19302?locale=en_US"; break;
                    case (int)DeviceCategory.Tablets:
                        removeFMIPLockUrl = "https://support.apple.com/nl-be/HT208987"; break;
                    case (int)DeviceCategory.Ultrabooks:
                        removeFMIPLockUrl = "https://support.apple.com/nl-be/HT208987"; break;
                    case (int)DeviceCategory.LaptopsWindows:
                        removeFMIPLockUrl = "https://support.apple.com/nl-be/HT205009"; break;
                }
            }
            return removeFMIPLockUrl;
        }
        /// <summary>
        /// Fills the location-change notice, showing the IMEI when present and otherwise the serial
        /// number, with a header label to match.
        /// </summary>
        public static string ConvertHTML_LocationNotification(WarehouseInspected obj)
        {
            string _html = string.Empty;
            string templatePath = "";
            string MailTempPath = System.Configuration.ConfigurationManager.AppSettings["MailTemplateFolder"].ToString();
            string WebsiteURL = "";
            string ContactEmail = "";
            var _LanguageID = obj.LanguageID == 0 ? 1 : obj.LanguageID;
            string ITADFolderName = obj.DeviceCategoryID > (int)DeviceCategory.MobilePhones ? "_ITAD" : "";
            if (obj.EnterprisePartnerID > 0)
            {
                templatePath = MailTempPath + obj.EnterprisePartnerID + "/" + _LanguageID + ITADFolderName + System.Configuration.ConfigurationManager.AppSettings["LocationNotificationTemplatePath"].ToString();
                WebsiteURL = obj.WebsiteUrl;
                ContactEmail = obj.ContactEmail;
            }
            else
            {
                templatePath = MailTempPath + "DefaultTemplate" + System.Configuration.ConfigurationManager.AppSettings["LocationNotificationTemplatePath"].ToString();
            }
            var baseUrl = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + "/";
            try
            {
                _html = File.ReadAllText(HttpContext.Current.Server.MapPath(templatePath));
                _html = _html.Replace("{{OrderDetailID}}", obj.OrderDetailID.ToString());
                // The header label follows the same test as the value, so "IMEI" or "Serial
                // Number" always matches the number shown. A null serial number in the fallback
                // throws and returns an empty string.
                if (!string.IsNullOrEmpty(obj.IMEI))
                {
                    _html = _html.Replace("{{IMEI_Serialnumber}}", obj.IMEI.ToString());
                    _html = _html.Replace("{{IMEI_SerialnumberHeader}}", "IMEI");
                }
                else
                {
                    _html = _html.Replace("{{IMEI_Serialnumber}}", obj.SerialNumber.ToString());
                    _html = _html.Replace("{{IMEI_SerialnumberHeader}}", "Serial Number");
                }
                // The old and new location statuses come straight from the model, and
                // {{warehouseWebsiteURL}} uses warehouseWebsiteURL rather than the WebsiteURL or
                // ContactEmail values chosen above.
                _html = _html.Replace("{{OldLocationStatus}}", obj.OldLocationStatus);
                _html = _html.Replace("{{NewLocationStatus}}", obj.NewLocationStatus);
                _html = _html.Replace("{{appBaseUrl}}", baseUrl + (MailTempPath.TrimStart('~', '/')) + obj.EnterprisePartnerID + "/" + _LanguageID);
                _html = _html.Replace("{{warehouseWebsiteURL}}", obj.warehouseWebsiteURL);
            }
            catch (Exception)
            {
                _html = string.Empty;
            }

            return _html;
        }

        /// <summary>
        /// Fills the payment-time location notice, which carries only the order IDs, the asset base
        /// and the warehouse site link.
        /// </summary>
        public static string ConvertHTML_LocationNotificationOnPayment(WarehouseInspected obj)
        {
            string _html = string.Empty;
            string templatePath = "";
            string MailTempPath = System.Configuration.ConfigurationManager.AppSettings["MailTemplateFolder"].ToString();
            string WebsiteURL = "";
            string ContactEmail = "";
            var _LanguageID = obj.LanguageID == 0 ? 1 : obj.LanguageID;
            string ITADFolderName = obj.DeviceCategoryID > (int)DeviceCategory.MobilePhones ? "_ITAD" : "";
            if (obj.EnterprisePartnerID > 0)
            {
                templatePath = MailTempPath + obj.EnterprisePartnerID + "/" + _LanguageID + ITADFolderName + System.Configuration.ConfigurationManager.AppSettings["LocationNotificationPaymentTemplatePath"].ToString();
                WebsiteURL = obj.WebsiteUrl;
                ContactEmail = obj.ContactEmail;
            }
            else
            {
                templatePath = MailTempPath + "DefaultTemplate" + System.Configuration.ConfigurationManager.AppSettings["LocationNotificationPaymentTemplatePath"].ToString();
            }
            var baseUrl = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + "/";
            try
            {
                _html = File.ReadAllText(HttpContext.Current.Server.MapPath(templatePath));
                // {{OrderDetailID}} here takes OrderDetailIDs, converted with ToString, rather
                // than the single OrderDetailID used by the other templates.
                _html = _html.Replace("{{OrderDetailID}}", obj.OrderDetailIDs.ToString());
                _html = _html.Replace("{{appBaseUrl}}", baseUrl + (MailTempPath.TrimStart('~', '/')) + obj.EnterprisePartnerID + "/" + _LanguageID);
                _html = _html.Replace("{{warehouseWebsiteURL}}", obj.warehouseWebsiteURL);

            }
            catch (Exception)
            {
                _html = string.Empty;
            }

            return _html;
        }
    }
}
