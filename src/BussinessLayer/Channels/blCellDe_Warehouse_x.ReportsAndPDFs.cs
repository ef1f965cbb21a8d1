/*
 * Serves the warehouse report endpoints of this partial channel class in two ways. The report
 * getters each log a line, create a fresh service-client object and pass the request model through
 * unchanged, returning whatever that client returns. Apart from the class's logger, they keep no
 * state between calls. The lite-report getter fetches a before/after pair of device identifiers
 * and resolves each through GetDiagnostic into a two-entry list. The two PDF builders fill an HTML
 * template from the configured folder with one table row per device, convert it with
 * Common.ConvertHtmlStringPDF and return the PDF as Base64; they depend on HttpContext.Current, so
 * outside an ASP.NET request they fall into their catch and return an empty string.
 */
using BussinessLayer.IChannel;
using SelsaNor_ModelLayer;
using FileLogger;
using IntegrationService.MsServices;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Web;

namespace BussinessLayer.Channels
{
    public partial class blCellDe_Warehouse_x : ICellDeWarehouse_x
    {
        /// <summary>
        /// Returns the service result untyped, so the caller decides how to serialise or cast it. A
        /// new msTransaction_MS is built on each call, so concurrent requests never share a client
        /// instance.
        /// </summary>
        public Object GetWarehouse_xReport(WarehouseXReportRequestModel warehouseXReportRequestModel)
        {
            logger.LogMessage("API:JalriRa_Gateway, Method : GetWarehouse_xReport , Call TO GetWarehouse_xReport", MessageType.Info);
            msTransaction_MS objReport = new msTransaction_MS();
            return objReport.GetWarehouse_xReport(warehouseXReportRequestModel);
        }

        /// <summary>
        /// Same pass-through pattern as GetWarehouse_xReport, forwarding the identical request
        /// model to the service's GetWarehouse_x_Lite_Full_Report.
        /// </summary>
        public Object GetWarehouse_x_Lite_Full_Report(WarehouseXReportRequestModel warehouseXReportRequestModel)
        {
            logger.LogMessage("API:JalriRa_Gateway, Method : GetWarehouse_xReport , Call TO GetWarehouse_xReport", MessageType.Info);
            msTransaction_MS objReport = new msTransaction_MS();
            return objReport.GetWarehouse_x_Lite_Full_Report(warehouseXReportRequestModel);
        }

        /// <summary>
        /// Always returns exactly two entries: index 0 for the identifier before inspection and
        /// index 1 for the one after, so callers can read them by position. When an identifier is
        /// null or empty, a blank Warehouse_xResponseMessage fills its slot instead of being left
        /// out, which keeps that order fixed. There is no exception handling here, so a failing
        /// service call or malformed JSON propagates to the caller.
        /// </summary>
        public List<Warehouse_xResponseMessage> GetWarehouse_xliteReport(InspectionReportUDIDetail warehouseXReportRequestModel)
        {
            logger.LogMessage("API:JalriRa_Gateway, Method : GetWarehouse_xliteReport , Call TO GetWarehouse_xliteReport", MessageType.Info);
            msTransaction_MS objReport = new msTransaction_MS();
            // The result is held as dynamic and handed to JsonConvert as JSON text; the call binds
            // at run time, so a non-string result fails at the deserialize call rather than at
            // compile time.
            dynamic inspectionReport = objReport.GetWarehouse_xliteReport(warehouseXReportRequestModel);
            InspectionReportUDIDetail udiDetail = JsonConvert.DeserializeObject<InspectionReportUDIDetail>(inspectionReport);
            // Starts empty and receives exactly one Add from each of the two if/else pairs below.
            var reportdetailList = new List<Warehouse_xResponseMessage>();

            // IsNullOrEmpty treats both null and "" as absent, so neither triggers a diagnostic
            // lookup.
            if (!string.IsNullOrEmpty(udiDetail.UDIBeforeInspection))
            {
                // GetDiagnostic returns object; the cast to string requires the msMcheck result to
                // be the raw JSON text, otherwise an InvalidCastException is thrown and propagates
                // to the caller.
                var diagnosticdetail = JsonConvert.DeserializeObject<Warehouse_xResponseMessage>((string)GetDiagnostic(udiDetail.UDIBeforeInspection));
                // The inspection-type ID comes from the UDI detail, not from the diagnostic JSON,
                // so it overwrites whatever that JSON carried for this field.
                diagnosticdetail.EnterPriseClientInspectionTypeID = udiDetail.EnterPriseClientBeforeInspectionTypeID;
                reportdetailList.Add(diagnosticdetail);
            }
            else
            {
                // add empty diagnostic
                reportdetailList.Add(new Warehouse_xResponseMessage());
            }

            if (!string.IsNullOrEmpty(udiDetail.UDIAfterInspection))
            {
                // Same lookup as the before-inspection branch, but paired with the
                // after-inspection type ID.
                var diagnosticdetail = JsonConvert.DeserializeObject<Warehouse_xResponseMessage>((string)GetDiagnostic(udiDetail.UDIAfterInspection));
                diagnosticdetail.EnterPriseClientInspectionTypeID = udiDetail.EnterPriseClientAfterInspectionTypeID;
                reportdetailList.Add(diagnosticdetail);
            }
            else
            {
                // add empty diagnostic
                reportdetailList.Add(new Warehouse_xResponseMessage());
            }
            return reportdetailList;
        }

        /// <summary>
        /// Pass-through to the service's average report with a new client per call.
        /// </summary>
        public Object GetAverageReport(WarehouseXReportRequestModel warehouseXReportRequestModel)
        {
            logger.LogMessage("API:JalriRa_Gateway, Method : GetWarehouse_xReport , Call TO GetAverageReport", MessageType.Info);
            msTransaction_MS objReport = new msTransaction_MS();
            return objReport.GetAverageReport(warehouseXReportRequestModel);
        }

        /// <summary>
        /// Pass-through to the service's hourly report, taking the same request model type as the
        /// other report getters.
        /// </summary>
        public Object GetHourlyReport(WarehouseXReportRequestModel warehouseXReportRequestModel)
        {
            logger.LogMessage("API:JalriRa_Gateway, Method : GetWarehouse_xReport , Call TO GetHourlyReport", MessageType.Info);
            msTransaction_MS objReport = new msTransaction_MS();
            return objReport.GetHourlyReport(warehouseXReportRequestModel);
        }

        /// <summary>
        /// Uses a different service client, msEnterprisesConfiguration, keyed only by the
        /// subscriber product ID; unlike the report getters, it writes no log line.
        /// </summary>
        public Object GetFirmWareDownloadPath(int SubscriberProductID)
        {
            msEnterprisesConfiguration objEntConf = new msEnterprisesConfiguration();
            return objEntConf.GetFirmWareDownloadPath(SubscriberProductID);
        }

        /// <summary>
        /// For inputs below 2048, returns the smallest power of two strictly greater than the
        /// input, testing thresholds from smallest upward so the first match wins. For example, 5
        /// fails &lt;1, &lt;2 and &lt;4 and passes &lt;8, giving 8, while an exact 8 fails &lt;8
        /// and gives 16. The input is a long, but every returned value fits an int.
        /// </summary>
        public int returnStorage(long storage)
        {
            // Zero and every negative value land in this first branch and give 1.
            if (storage < 1)
            {
                return 1;
            }
            else if (storage < 2)
            {
                return 2;
            }
            else if (storage < 4)
            {
                return 4;
            }
            else if (storage < 8)
            {
                return 8;
            }
            else if (storage < 16)
            {
                return 16;
            }
            else if (storage < 32)
            {
                return 32;
            }
            else if (storage < 64)
            {
                return 64;
            }
            else if (storage < 128)
            {
                return 128;
            }
            else if (storage < 256)
            {
                return 256;
            }
            else if (storage < 512)
            {
                return 512;
            }
            else if (storage < 1024)
            {
                return 1024;
            }
            else if (storage < 2048)
            {
                return 2048;
            }
            else
            {
                return 32;
            }
        }

        /// <summary>
        /// Thin wrapper over msMcheck. GetWarehouse_xliteReport calls it once for each non-empty
        /// identifier and casts the result to a JSON string.
        /// </summary>
        public Object GetDiagnostic(string UDI)
        {
            msMcheck objMcheck = new msMcheck();
            return objMcheck.GetDiagnostic(UDI);
        }

        /// <summary>
        /// Builds one HTML table row per device, fills the template's {{Heading}}, {{appBaseUrl}},
        /// {{data}} and {{InspectionStatusHeading}} placeholders, converts the HTML to PDF and
        /// returns it Base64-encoded. Every failure is logged and turned into an empty string,
        /// including missing settings, a missing template, no current HTTP request or a device with
        /// a null OS. Callers therefore cannot tell the causes apart from the return value.
        /// </summary>
        public string CreateWarehouse_xDetailPDF(ReposrtPdfRequestMosel devicelist)
        {
            try
            {
                // Holds the status column heading. It is reassigned for each device, so only its
                // value after the last device reaches the template.
                string InspectionStatus = string.Empty;
                // Only the exact string "1" counts as true; null, empty or any other value gives
                // false.
                bool IsDefaultApp = string.IsNullOrEmpty(devicelist.IsDefaultAPP) ? false : devicelist.IsDefaultAPP == "1" ? true : false;
                logger.LogMessage("API : blJalriRa_Online, Method : CreateWarehouse_xDetailPDF ", MessageType.Info);
                // Read without ToString, so a missing key yields null here and is simply passed on
                // to the converter.
                string htmlToPdfExePath = ConfigurationManager.AppSettings["HtmltoPdfExePath"];
                var templatePath = "";

                #region Execute Request

                // Indexing a missing appSettings key gives null, so the ToString call throws; that
                // lands in the catch and returns an empty string.
                var templateFolder = ConfigurationManager.AppSettings["Warehouse_xTemplateFolder"].ToString();
                templatePath = templateFolder + ConfigurationManager.AppSettings["Warehouse_xDevicedetailTemplate"].ToString();

                string baseurl = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + "/";
                // Trimming the leading '~' and '/' characters turns an app-relative path into one
                // that can follow the "/" added above.
                baseurl += templateFolder.TrimStart(new char[] { '~', '/' });

                // MapPath turns the app-relative template path into a physical file path; a
                // missing file throws and ends in the catch.
                string body = System.IO.File.ReadAllText(HttpContext.Current.Server.MapPath(templatePath));
                // Replace swaps every occurrence of the placeholder, not only the first.
                body = body.Replace("{{Heading}}", "Device Informations");
                // Filled with the base URL computed above, so template references resolve against
                // the site serving this request.
                body = body.Replace("{{appBaseUrl}}", baseurl);


                // Row markup for all devices is concatenated here, then inserted at {{data}} in a
                // single Replace after the loop.
                var toappend = string.Empty;

                // A null deviceList throws and the whole call returns an empty string. An empty
                // list produces a table with no rows.
                foreach (var item in devicelist.deviceList)
                {
                    string OsImgURL = string.Empty;
                    string InspectionStatusColor = string.Empty;

                    string EraseStatus = string.Empty;
                    // The comparison ignores case through ToLower. Every OS other than "ios",
                    // including empty text, gets the Android icon, while a null DeviceOS throws
                    // and aborts the whole document.
                    if (item.DeviceOS.ToLower() == "ios")
                    {
                        OsImgURL = "<img src='" + baseurl + "/img/IPhone.jpg' style='width:30px;filter: grayscale(1);' />";
                    }
                    else
                    {
                        OsImgURL = "<img src='" + baseurl + "/img/Android.png' style='width:30px;filter: grayscale(1);' />";
                    }

                    // Codes 1 to 5 pick a badge style, with 4 and 5 sharing the same red; any
                    // other code leaves EraseStatus empty so the cell renders blank. The status
                    // text is HTML-encoded, so characters such as < or & display as text instead
                    // of being read as markup.
                    switch (item.IsErased)
                    {
                        case 1:
                            EraseStatus = "<span  class='label label-primary' style='background-color: #938EDC !important;color:#fff !important;display: inline;padding: .2em .6em .3em;font-size: 11px;font-weight: bold;line-height: 1;text-align: center;white-space: nowrap;vertical-align: baseline;border-radius: .25em;'>" + HttpUtility.HtmlEncode(item.EraseStatus) + "</span>";
                            break;
                        case 2:
                            EraseStatus = "<span  class='label label-info' style='background-color: #00c0ef  !important;color:#fff !important;display: inline;padding: .2em .6em .3em;font-size: 11px;font-weight: bold;line-height: 1;text-align: center;white-space: nowrap;vertical-align: baseline;border-radius: .25em;'>" + HttpUtility.HtmlEncode(item.EraseStatus) + "</span>";
                            break;
                        case 3:
                            EraseStatus = "<span  class='label label-success' style='background-color: #00a65a  !important;color:#fff !important;display: inline;padding: .2em .6em .3em;font-size: 11px;font-weight: bold;line-height: 1;text-align: center;white-space: nowrap;vertical-align: baseline;border-radius: .25em;'>" + HttpUtility.HtmlEncode(item.EraseStatus) + "</span>";
                            break;
                        case 4:
                            EraseStatus = "<span  class='label label-danger' style='background-color: #E02227 !important;color:#fff !important;display: inline;padding: .2em .6em .3em;font-size: 11px;font-weight: bold;line-height: 1;text-align: center;white-space: nowrap;vertical-align: baseline;border-radius: .25em;'>" + HttpUtility.HtmlEncode(item.EraseStatus) + "</span>";
                            break;
                        case 5:
                            EraseStatus = "<span  class='label label-danger' style='background-color: #E02227 !important;color:#fff !important;display: inline;padding: .2em .6em .3em;font-size: 11px;font-weight: bold;line-height: 1;text-align: center;white-space: nowrap;vertical-align: baseline;border-radius: .25em;'>" + HttpUtility.HtmlEncode(item.EraseStatus) + "</span>";
                            break;
                    }
                    // Three cases decide the status column. A missing IsDefaultAPP and a value of
                    // "1" both show the diagnostic badge under an "Inspection Status" heading; any
                    // other value shows the order-detail status under a "Warehouse Status"
                    // heading.
                    if (string.IsNullOrEmpty(devicelist.IsDefaultAPP))
                    {
                        InspectionStatus = "Inspection Status";
                        // Codes 1 to 6 map to badge styles, with 4, 5 and 6 all rendered in the
                        // same red; other codes leave the cell empty.
                        switch (item.IsDiagnostic)
                        {
                            case 1:
                                InspectionStatusColor = "<span  class='label label-primary' style='background-color: #938EDC !important;color:#fff !important;display: inline;padding: .2em .6em .3em;font-size: 11px;font-weight: bold;line-height: 1;text-align: center;white-space: nowrap;vertical-align: baseline;border-radius: .25em;'>" + HttpUtility.HtmlEncode(item.DiagnosticStatus) + "</span>";
                                break;
                            case 2:
                                InspectionStatusColor = "<span  class='label label-info' style='background-color: #00c0ef  !important;color:#fff !important;display: inline;padding: .2em .6em .3em;font-size: 11px;font-weight: bold;line-height: 1;text-align: center;white-space: nowrap;vertical-align: baseline;border-radius: .25em;'>" + HttpUtility.HtmlEncode(item.DiagnosticStatus) + "</span>";
                                break;
                            case 3:
                                InspectionStatusColor = "<span  class='label label-success' style='background-color: #00a65a  !important;color:#fff !important;display: inline;padding: .2em .6em .3em;font-size: 11px;font-weight: bold;line-height: 1;text-align: center;white-space: nowrap;vertical-align: baseline;border-radius: .25em;'>" + HttpUtility.HtmlEncode(item.DiagnosticStatus) + "</span>";
                                break;
                            case 4:
                                InspectionStatusColor = "<span  class='label label-danger' style='background-color: #E02227 !important;color:#fff !important;display: inline;padding: .2em .6em .3em;font-size: 11px;font-weight: bold;line-height: 1;text-align: center;white-space: nowrap;vertical-align: baseline;border-radius: .25em;'>" + HttpUtility.HtmlEncode(item.DiagnosticStatus) + "</span>";
                                break;
                            case 5:
                                InspectionStatusColor = "<span  class='label label-danger' style='background-color: #E02227 !important;color:#fff !important;display: inline;padding: .2em .6em .3em;font-size: 11px;font-weight: bold;line-height: 1;text-align: center;white-space: nowrap;vertical-align: baseline;border-radius: .25em;'>" + HttpUtility.HtmlEncode(item.DiagnosticStatus) + "</span>";
                                break;
                            case 6:
                                InspectionStatusColor = "<span  class='label label-danger' style='background-color: #E02227 !important;color:#fff !important;display: inline;padding: .2em .6em .3em;font-size: 11px;font-weight: bold;line-height: 1;text-align: center;white-space: nowrap;vertical-align: baseline;border-radius: .25em;'>" + HttpUtility.HtmlEncode(item.DiagnosticStatus) + "</span>";
                                break;
                        }
                    }
                    else if (IsDefaultApp == true)
                    {
                        // Identical mapping to the branch above; the two branches differ only in
                        // which IsDefaultAPP value reaches them.
                        InspectionStatus = "Inspection Status";
                        switch (item.IsDiagnostic)
                        {
                            case 1:
                                InspectionStatusColor = "<span  class='label label-primary' style='background-color: #938EDC !important;color:#fff !important;display: inline;padding: .2em .6em .3em;font-size: 11px;font-weight: bold;line-height: 1;text-align: center;white-space: nowrap;vertical-align: baseline;border-radius: .25em;'>" + HttpUtility.HtmlEncode(item.DiagnosticStatus) + "</span>";
                                break;
                            case 2:
                                InspectionStatusColor = "<span  class='label label-info' style='background-color: #00c0ef  !important;color:#fff !important;display: inline;padding: .2em .6em .3em;font-size: 11px;font-weight: bold;line-height: 1;text-align: center;white-space: nowrap;vertical-align: baseline;border-radius: .25em;'>" + HttpUtility.HtmlEncode(item.DiagnosticStatus) + "</span>";
                                break;
                            case 3:
                                InspectionStatusColor = "<span  class='label label-success' style='background-color: #00a65a  !important;color:#fff !important;display: inline;padding: .2em .6em .3em;font-size: 11px;font-weight: bold;line-height: 1;text-align: center;white-space: nowrap;vertical-align: baseline;border-radius: .25em;'>" + HttpUtility.HtmlEncode(item.DiagnosticStatus) + "</span>";
                                break;
                            case 4:
                                InspectionStatusColor = "<span  class='label label-danger' style='background-color: #E02227 !important;color:#fff !important;display: inline;padding: .2em .6em .3em;font-size: 11px;font-weight: bold;line-height: 1;text-align: center;white-space: nowrap;vertical-align: baseline;border-radius: .25em;'>" + HttpUtility.HtmlEncode(item.DiagnosticStatus) + "</span>";
                                break;
                            case 5:
                                InspectionStatusColor = "<span  class='label label-danger' style='background-color: #E02227 !important;color:#fff !important;display: inline;padding: .2em .6em .3em;font-size: 11px;font-weight: bold;line-height: 1;text-align: center;white-space: nowrap;vertical-align: baseline;border-radius: .25em;'>" + HttpUtility.HtmlEncode(item.DiagnosticStatus) + "</span>";
                                break;
                            case 6:
                                InspectionStatusColor = "<span  class='label label-danger' style='background-color: #E02227 !important;color:#fff !important;display: inline;padding: .2em .6em .3em;font-size: 11px;font-weight: bold;line-height: 1;text-align: center;white-space: nowrap;vertical-align: baseline;border-radius: .25em;'>" + HttpUtility.HtmlEncode(item.DiagnosticStatus) + "</span>";
                                break;
                        }
                    }
                    else
                    {
                        // Reached when IsDefaultAPP is non-empty and not "1".
                        InspectionStatus = "Warehouse Status";
                        // This badge sets no background colour of its own, so its look depends on
                        // the label-primary class in the template's CSS.
                        InspectionStatusColor = $"<span  class='label label-primary' style='display: inline;padding: .2em .6em .3em;font-size: 11px;font-weight: bold;line-height: 1;text-align: center;white-space: nowrap;vertical-align: baseline;border-radius: .25em;'>{HttpUtility.HtmlEncode(item.OrderDetailStatus)}</span>";
                    }
                    // Cells are placed by position, so the order here decides which column each
                    // value lands in. Every field value is HTML-encoded, while the OS image and
                    // badge strings are inserted as built above because they are already markup.
                    toappend +=
                       $@"<td style='border-bottom:1px solid #f4f4f4;font-size:12px; color:#333; height:25px;verticle-align-middle;font-family:arial;'> {HttpUtility.HtmlEncode(item.Username)}  </td>
                            <td style='border-bottom:1px solid #f4f4f4;font-size:12px; color:#333; height:25px;verticle-align-middle;font-family:arial;'> {HttpUtility.HtmlEncode(item.DeviceName)}  </td>
                            <td style='border-bottom:1px solid #f4f4f4;font-size:12px; color:#333; height:25px;verticle-align-middle;font-family:arial;'> 
                            {OsImgURL} 
                            </ td >
                             <td style='border-bottom:1px solid #f4f4f4;font-size:12px; color:#333; height:25px;verticle-align-middle;font-family:arial;'> 
                            {HttpUtility.HtmlEncode(item.OS_Version)} 
                            </ td >
                            <td style='border-bottom:1px solid #f4f4f4;font-size:12px; color:#333; height:25px;verticle-align-middle;font-family:arial;'>{HttpUtility.HtmlEncode(item.IMEI1)}</td>
                            <td style='border-bottom:1px solid #f4f4f4;font-size:12px; color:#333; height:25px;verticle-align-middle;font-family:arial;'>{HttpUtility.HtmlEncode(item.BatchManagementID)}</td>
                            <td style='border-bottom:1px solid #f4f4f4;font-size:12px; color:#333; height:25px;verticle-align-middle;font-family:arial;'>{HttpUtility.HtmlEncode(item.OrderDetailID)}</td>
                            <td style='border-bottom:1px solid #f4f4f4;font-size:12px; color:#333; height:25px;verticle-align-middle;font-family:arial;'>
                                {HttpUtility.HtmlEncode(item.CreatedDate)} <br />
                                {HttpUtility.HtmlEncode(item.CreatedTime)}
                            </td>
                            <td class='more' style='border-bottom:1px solid #f4f4f4;font-size:12px; height:25px;verticle-align-middle;font-family:arial;'>
                            {EraseStatus}
                            </td>
                            <td class='more' style='border-bottom:1px solid #f4f4f4;font-size:12px; height:25px;verticle-align-middle;font-family:arial;'>
                            {HttpUtility.HtmlEncode(item.EraseStartDate)}<br/>{HttpUtility.HtmlEncode(item.EraseStartTime)}
                            </td>
                            <td class='more' style='border-bottom:1px solid #f4f4f4;font-size:12px; height:25px;verticle-align-middle;font-family:arial;'>
                            {HttpUtility.HtmlEncode(item.EraseEndDate)}</br>{HttpUtility.HtmlEncode(item.EraseEndTime)}
                            </td>
                            <td class='more' style='border-bottom:1px solid #f4f4f4;font-size:12px; color:#333; height:25px;verticle-align-middle;font-family:arial;'>
                            {InspectionStatusColor}
                            </td>
                            <td class='more' style='border-bottom:1px solid #f4f4f4;font-size:12px; color:#333; height:25px;verticle-align-middle;font-family:arial;'>
                            {HttpUtility.HtmlEncode(item.InspectionStartDate)}</br>{HttpUtility.HtmlEncode(item.InspectionStartTime)}
                            </td>
                            <td class='more' style='border-bottom:1px solid #f4f4f4;font-size:12px; color:#333; height:25px;verticle-align-middle;font-family:arial;'>
                            {HttpUtility.HtmlEncode(item.InspectionEndDate)}</br>{HttpUtility.HtmlEncode(item.InspectionEndTime)}
                            </td>
                            <td class='more' style='border-bottom:1px solid #f4f4f4;font-size:12px; color:#333; height:25px;verticle-align-middle;font-family:arial;'>
                            {HttpUtility.HtmlEncode(item.Storage)}
                            </td>
                            <td class='more' style='border-bottom:1px solid #f4f4f4;font-size:12px; color:#333; height:25px;verticle-align-middle;font-family:arial;'>
                            {HttpUtility.HtmlEncode(item.EraseId)}
                            </td>
                            <td class='more' style='border-bottom:1px solid #f4f4f4;font-size:12px; color:#333; height:25px;verticle-align-middle;font-family:arial;'>
                            {HttpUtility.HtmlEncode(item.SerialNumber)}
                            </td>

                        </tr> ";
                }

                body = body.Replace("{{data}}", toappend);
                // Uses the heading chosen for the last device; with no devices, this replaces the
                // placeholder with an empty string.
                body = body.Replace("{{InspectionStatusHeading}}", InspectionStatus);

                // Combines the physical template folder with a fixed file name; the lite builder
                // passes this same path to the converter.
                var supportingContentLocation = HttpContext.Current.Server.MapPath(templateFolder) + "Warehouse_xDevicelist.pdf";

                // The arguments, including the trailing spaces in "Landscape " and "Legal ", are
                // passed as they stand, together with the configured executable path.
                byte[] pdfData = Common.ConvertHtmlStringPDF(body, htmlToPdfExePath, supportingContentLocation, "Landscape ", "" , "Legal ");

                #endregion

                // Convert.ToString on a byte array gives an empty string only for null and the
                // type name otherwise, so this acts as a null check. A non-null empty array still
                // goes through and encodes to an empty Base64 string.
                if (!string.IsNullOrEmpty(Convert.ToString(pdfData)))
                {
                    // Base64 lets the binary PDF travel back as a plain string return value.
                    return System.Convert.ToBase64String(pdfData);
                }
                else
                    return string.Empty;



            }
            catch (Exception ex)
            {
                // The exception's full text, including its stack trace, goes to the log; the
                // caller sees only the empty string.
                logger.LogMessage("API : blJalriRa_Warehouse_x, Method : CreateWarehouse_xDetailPDF , Exception - " + ex + "", MessageType.Error);
                return string.Empty;
            }
        }

        /// <summary>
        /// Counterpart of CreateWarehouse_xDetailPDF using its own template setting, with the same
        /// base URL, conversion and error handling. It has fewer columns, no erase badge and no
        /// heading placeholder, and it always shows the diagnostic badge, whatever IsDefaultAPP
        /// holds.
        /// </summary>
        public string CreateWarehouse_x_liteDetailPDF(ReposrtPdfRequestMosel devicelist)
        {
            try
            {
                logger.LogMessage("API : blJalriRa_Online, Method : CreateWarehouse_x_liteDetailPDF ", MessageType.Info);
                string htmlToPdfExePath = ConfigurationManager.AppSettings["HtmltoPdfExePath"];
                var templatePath = "";

                #region Execute Request

                var templateFolder = ConfigurationManager.AppSettings["Warehouse_xTemplateFolder"].ToString();
                // Only the template file differs from the full builder; the folder, and so the
                // base URL and image paths, are shared.
                templatePath = templateFolder + ConfigurationManager.AppSettings["Warehouse_x_liteDevicedetailTemplate"].ToString();

                string baseurl = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + "/";
                baseurl += templateFolder.TrimStart(new char[] { '~', '/' });

                // A missing template file, or a call made outside an HTTP request, throws and ends
                // in the catch below.
                string body = System.IO.File.ReadAllText(HttpContext.Current.Server.MapPath(templatePath));
                body = body.Replace("{{Heading}}", "Device Informations");
                body = body.Replace("{{appBaseUrl}}", baseurl);


                var toappend = string.Empty;

                // As in the full builder, a null list makes the whole call return an empty string,
                // and an empty list yields a table with no rows.
                foreach (var item in devicelist.deviceList)
                {
                    string OsImgURL = string.Empty;
                    string InspectionStatusColor = string.Empty;
                    string EraseStatus = string.Empty;

                    // Case-insensitive match on "ios"; anything else gets the Android icon, and a
                    // null DeviceOS throws.
                    if (item.DeviceOS.ToLower() == "ios")
                    {
                        OsImgURL = "<img src='" + baseurl + "/img/IPhone.jpg' style='width:30px;filter: grayscale(1);' />";
                    }
                    else
                    {
                        OsImgURL = "<img src='" + baseurl + "/img/Android.png' style='width:30px;filter: grayscale(1);' />";
                    }

                    // Same 1 to 6 mapping as the full builder; other codes leave the status cell
                    // empty.
                    switch (item.IsDiagnostic)
                    {
                        case 1:
                            InspectionStatusColor = "<span  class='label label-primary' style='background-color: #938EDC !important;color:#fff !important;display: inline;padding: .2em .6em .3em;font-size: 11px;font-weight: bold;line-height: 1;text-align: center;white-space: nowrap;vertical-align: baseline;border-radius: .25em;'>" + HttpUtility.HtmlEncode(item.DiagnosticStatus) + "</span>";
                            break;
                        case 2:
                            InspectionStatusColor = "<span  class='label label-info' style='background-color: #00c0ef  !important;color:#fff !important;display: inline;padding: .2em .6em .3em;font-size: 11px;font-weight: bold;line-height: 1;text-align: center;white-space: nowrap;vertical-align: baseline;border-radius: .25em;'>" + HttpUtility.HtmlEncode(item.DiagnosticStatus) + "</span>";
                            break;
                        case 3:
                            InspectionStatusColor = "<span  class='label label-success' style='background-color: #00a65a  !important;color:#fff !important;display: inline;padding: .2em .6em .3em;font-size: 11px;font-weight: bold;line-height: 1;text-align: center;white-space: nowrap;vertical-align: baseline;border-radius: .25em;'>" + HttpUtility.HtmlEncode(item.DiagnosticStatus) + "</span>";
                            break;
                        case 4:
                            InspectionStatusColor = "<span  class='label label-danger' style='background-color: #E02227 !important;color:#fff !important;display: inline;padding: .2em .6em .3em;font-size: 11px;font-weight: bold;line-height: 1;text-align: center;white-space: nowrap;vertical-align: baseline;border-radius: .25em;'>" + HttpUtility.HtmlEncode(item.DiagnosticStatus) + "</span>";
                            break;
                        case 5:
                            InspectionStatusColor = "<span  class='label label-danger' style='background-color: #E02227 !important;color:#fff !important;display: inline;padding: .2em .6em .3em;font-size: 11px;font-weight: bold;line-height: 1;text-align: center;white-space: nowrap;vertical-align: baseline;border-radius: .25em;'>" + HttpUtility.HtmlEncode(item.DiagnosticStatus) + "</span>";
                            break;
                        case 6:
                            InspectionStatusColor = "<span  class='label label-danger' style='background-color: #E02227 !important;color:#fff !important;display: inline;padding: .2em .6em .3em;font-size: 11px;font-weight: bold;line-height: 1;text-align: center;white-space: nowrap;vertical-align: baseline;border-radius: .25em;'>" + HttpUtility.HtmlEncode(item.DiagnosticStatus) + "</span>";
                            break;
                    }

                    // Cells are placed by position. Unlike the full builder, the serial number
                    // comes right after IMEI1, and there are no user, order, erase or erase-ID
                    // cells.
                    toappend +=
                       $@"<td style='border-bottom:1px solid #f4f4f4;font-size:12px; color:#333; height:25px;verticle-align-middle;font-family:arial;'> {HttpUtility.HtmlEncode(item.DeviceName)}  </td>
                            <td style='border-bottom:1px solid #f4f4f4;font-size:12px; color:#333; height:25px;verticle-align-middle;font-family:arial;'> 
                            {OsImgURL} 
                            </ td >
                             <td style='border-bottom:1px solid #f4f4f4;font-size:12px; color:#333; height:25px;verticle-align-middle;font-family:arial;'> 
                            {HttpUtility.HtmlEncode(item.OS_Version)} 
                            </ td >
                            <td style='border-bottom:1px solid #f4f4f4;font-size:12px; color:#333; height:25px;verticle-align-middle;font-family:arial;'>{HttpUtility.HtmlEncode(item.IMEI1)}</td>
                            <td class='more' style='border-bottom:1px solid #f4f4f4;font-size:12px; color:#333; height:25px;verticle-align-middle;font-family:arial;'>
                            {HttpUtility.HtmlEncode(item.SerialNumber)}
                            </td>
                            <td style='border-bottom:1px solid #f4f4f4;font-size:12px; color:#333; height:25px;verticle-align-middle;font-family:arial;'>{HttpUtility.HtmlEncode(item.BatchManagementID)}</td>                            
                            <td style='border-bottom:1px solid #f4f4f4;font-size:12px; color:#333; height:25px;verticle-align-middle;font-family:arial;'>
                                {HttpUtility.HtmlEncode(item.CreatedDate)} <br />
                                {HttpUtility.HtmlEncode(item.CreatedTime)}
                            </td>                            
                            <td class='more' style='border-bottom:1px solid #f4f4f4;font-size:12px; color:#333; height:25px;verticle-align-middle;font-family:arial;'>
                            {InspectionStatusColor}
                            </td>
                            <td class='more' style='border-bottom:1px solid #f4f4f4;font-size:12px; color:#333; height:25px;verticle-align-middle;font-family:arial;'>
                            {HttpUtility.HtmlEncode(item.InspectionStartDate)}</br>{HttpUtility.HtmlEncode(item.InspectionStartTime)}
                            </td>
                            <td class='more' style='border-bottom:1px solid #f4f4f4;font-size:12px; color:#333; height:25px;verticle-align-middle;font-family:arial;'>
                            {HttpUtility.HtmlEncode(item.InspectionEndDate)}</br>{HttpUtility.HtmlEncode(item.InspectionEndTime)}
                            </td>
                            <td class='more' style='border-bottom:1px solid #f4f4f4;font-size:12px; color:#333; height:25px;verticle-align-middle;font-family:arial;'>
                            {HttpUtility.HtmlEncode(item.Storage)}
                            </td>    
                        </tr> ";
                }

                // Only {{Heading}}, {{appBaseUrl}} and {{data}} are filled for this template; an
                // {{InspectionStatusHeading}} placeholder in it would stay as literal text.
                body = body.Replace("{{data}}", toappend);
                
                // Same output path as the full builder, under the shared template folder.
                var supportingContentLocation = HttpContext.Current.Server.MapPath(templateFolder) + "Warehouse_xDevicelist.pdf";

                byte[] pdfData = Common.ConvertHtmlStringPDF(body, htmlToPdfExePath, supportingContentLocation, "Landscape ", "" , "Legal ");

                #endregion

                // Same null check as in the full builder: only a null result gives an empty string
                // here.
                if (!string.IsNullOrEmpty(Convert.ToString(pdfData)))
                {
                    return System.Convert.ToBase64String(pdfData);
                }
                else
                    return string.Empty;



            }
            catch (Exception ex)
            {
                // Logs under this method's name and returns an empty string for any failure.
                logger.LogMessage("API : blJalriRa_Warehouse_x, Method : CreateWarehouse_x_liteDetailPDF , Exception - " + ex + "", MessageType.Error);
                return string.Empty;
            }
        }
    }
}
