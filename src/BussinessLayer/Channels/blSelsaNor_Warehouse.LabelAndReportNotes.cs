using BussinessLayer.IChannel;
using System;
using Newtonsoft.Json;
using System.Collections.Generic;
using SelsaNor_ModelLayer;
using System.Xml.Serialization;
using System.IO;
using System.Net.Http.Headers;
using System.Xml.XPath;
using CryptoLib;
using IntegrationService.MsServices;
using System.Web;
using System.Configuration;
using System.Security.Cryptography;
using static SelsaNor_ModelLayer.Enums;
using FileLogger;

namespace BussinessLayer.Channels
{
    public partial class blSelsaNor_Warehouse : ISelsaNorWarehouse
    {
        #region Interface_Methods

        #region Generate PDF Label
        public GetLabelResponseModel GetLabelInfo(int OrderDetailId)
        {
            GetLabelResponseModel response = new GetLabelResponseModel();
            string base64Doc = "";
            try
            {

                loger.LogMessage("API : blCelleDe_Warehouse, Method : GetLabelInfo , Message - OrderDetailId - " + OrderDetailId + "", MessageType.Information);
                msTransaction_MS _objmsTransaction = new msTransaction_MS();

                string labelInfoJson = _objmsTransaction.getLabelInfo(OrderDetailId);

                OrderDetails orderinfo = new OrderDetails();
                List<OrderDetails> orderlist = new List<OrderDetails>();

                orderlist = labelInfoJson != null && labelInfoJson != "" ? JsonConvert.DeserializeObject<List<OrderDetails>>(labelInfoJson) : null;

                if (labelInfoJson != null && labelInfoJson != "" && orderlist != null && orderlist.Count > 0)
                {
                    orderinfo = orderlist[0];
                    string biowareport = ConfigurationManager.AppSettings["HtmltoPdfExePath"];
                    string labelpath = "";
                    string mailtemplatefolder = ConfigurationManager.AppSettings["MailTemplateFolder"].ToString();
                    int WebsiteLocationID = 1;
                    string WarehouseLabeltemplatepath = "";
                    if (orderinfo.EnterprisePartnerID > 0)
                    {
                        try
                        {
                            labelpath = mailtemplatefolder + orderinfo.EnterprisePartnerID + "/" + WebsiteLocationID.ToString() + WarehouseLabeltemplatepath + ConfigurationManager.AppSettings["WarehouseLabeltemplatepath"].ToString();
                            string json = System.IO.File.ReadAllText(HttpContext.Current.Server.MapPath(mailtemplatefolder + orderinfo.EnterprisePartnerID + "/" + WebsiteLocationID.ToString() + "/WebsiteURL.json"));
                            WebsiteCommon websiteCommon = JsonConvert.DeserializeObject<WebsiteCommon>(json);
                            string webSiteUrl = websiteCommon.WebsiteURL;
                        }
                        catch (Exception ex)
                        {
                            labelpath = mailtemplatefolder + "DefaultTemplate" + ConfigurationManager.AppSettings["WarehouseLabeltemplatepath"].ToString();
                            loger.LogMessage("API : blCelleDe_Online, Method : SaveLabelPDF default template used", MessageType.Normal);
                        }
                    }
                    else
                    {
                        labelpath = mailtemplatefolder + "DefaultTemplate" + ConfigurationManager.AppSettings["WarehouseLabeltemplatepath"].ToString();
                    }
                    string appBaseUrl = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + "/";

                    appBaseUrl = appBaseUrl + mailtemplatefolder.TrimStart('~', '/') + orderinfo.EnterprisePartnerID + "/" + WebsiteLocationID.ToString() + WarehouseLabeltemplatepath;

                    string templatePath = Convert.ToString(System.IO.File.ReadAllText(HttpContext.Current.Server.MapPath(labelpath)));

                    string transcationid_BarCode = Common.BarcodeAsBytes(OrderDetailId.ToString(), SelsaNor_ModelLayer.Enums.BarcodeType.CODE128, "100");
                    string imei_BarCode = string.Empty;
                    if (!string.IsNullOrEmpty(orderinfo.IMEI) && orderinfo.IMEI != "N/A")
                    {
                        imei_BarCode = Common.BarcodeAsBytes(orderinfo.IMEI, SelsaNor_ModelLayer.Enums.BarcodeType.CODE128, "100");
                        templatePath = templatePath.Replace("{{IMEIBarcode}}", "data:image/png;base64," + imei_BarCode);
                        templatePath = templatePath.Replace("{{IMEIDisplay}}", "block");
                        templatePath = templatePath.Replace("{{IMEINUMBER}}", orderinfo.IMEI);
                        templatePath = templatePath.Replace("IMEI:", "IMEI:");
                    }
                    else if (!string.IsNullOrEmpty(orderinfo.SerialNumber) && orderinfo.SerialNumber != "N/A")
                    {
                        imei_BarCode = Common.BarcodeAsBytes(orderinfo.SerialNumber, SelsaNor_ModelLayer.Enums.BarcodeType.CODE128, "100");
                        templatePath = templatePath.Replace("{{IMEINUMBER}}", orderinfo.SerialNumber);
                        templatePath = templatePath.Replace("{{IMEIBarcode}}", "data:image/png;base64," + imei_BarCode);
                        templatePath = templatePath.Replace("{{IMEIDisplay}}", "block");
                        templatePath = templatePath.Replace("IMEI:", "Serial Number:");
                    }
                    else
                    {
                        templatePath = templatePath.Replace("{{IMEINUMBER}}", orderinfo.IMEI);
                        templatePath = templatePath.Replace("{{IMEIDisplay}}", "none");
                        templatePath = templatePath.Replace("IMEI:", "IMEI:");
                    }


                    templatePath = templatePath.Replace("{{FMIPMessage}}", orderinfo.FMIPMessage);
                    templatePath = templatePath.Replace("{{TRANSACTIONIDBarcode}}", "data:image/png;base64," + transcationid_BarCode);


                    templatePath = templatePath.Replace("{{appBaseUrl}}", appBaseUrl);
                    templatePath = templatePath.Replace("{{MODELNAME}}", orderinfo.DeviceModel);
                    templatePath = templatePath.Replace("{{LOCATIONID}}", ((string.IsNullOrEmpty(orderinfo.DeviceLocation)) ? "N/A" : orderinfo.DeviceLocation));
                    templatePath = templatePath.Replace("{{GRADEID}}", ((string.IsNullOrEmpty(orderinfo.PhoneGrade)) ? "N/A" : orderinfo.PhoneGrade));
                    templatePath = templatePath.Replace("{{TRANSACTIONID}}", Convert.ToString(orderinfo.OrderDetailID));

                    String PDFFilename = String.Empty;

                    PDFFilename = PDFFilename + OrderDetailId + ".pdf";

                    base64Doc = Convert.ToBase64String(Common.ConvertHtmlStringPDF(templatePath, biowareport, PDFFilename, "", "margin", ""));
                    response.IsSuccess = true;
                    response.Label = base64Doc;
                    response.OrderDetailID = OrderDetailId;

                }
                else
                {
                    response.IsSuccess = false;
                    response.Label = base64Doc;
                    response.OrderDetailID = OrderDetailId;
                    loger.LogMessage("API : blCelleDe_Warehouse, Method : GetLabelInfo , Message - Null or No record response while getting label Info  ", MessageType.Information);

                }
            }
            catch (Exception ex)
            {
                loger.LogMessage("API : blCelleDe_warehouse, Method : GetLabelInfo , Exception - " + ex + "", MessageType.Error);
                response.IsSuccess = false;
                response.Label = base64Doc;
                response.OrderDetailID = OrderDetailId;
            }

            return response;
        }
        #endregion

        public object AddTransactionReportNotes(TransactionReportNotes obj)
        {
            try
            {
                return new msTransaction_MS().AddTransactionReportNotes(obj);
            }
            catch (Exception ex)
            {
                loger.LogMessage("BusinessLayer:blCellDe_Warehouse, Method : AddUnexpectedDevice, Exception : " + ex.Message, MessageType.Error);
                throw ex;
            }
        }

        public object GetTransactionReportNotes(TransactionReportNotes obj)
        {
            try
            {
                return new msTransaction_MS().GetTransactionReportNotes(obj);
            }
            catch (Exception ex)
            {
                loger.LogMessage("BusinessLayer:blCellDe_Warehouse, Method : AddUnexpectedDevice, Exception : " + ex.Message, MessageType.Error);
                throw ex;
            }
        }
        #endregion


    }

}
