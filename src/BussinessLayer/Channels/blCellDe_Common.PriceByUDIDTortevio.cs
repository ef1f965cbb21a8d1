using BussinessLayer.IChannel;
using SelsaNor_ModelLayer;
using FileLogger;
using IntegrationService.MsServices;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;

namespace BussinessLayer.Channels
{
    public partial class blCellDe_Common : ICellDe_Common
    {
        public dynamic getPriceByUDID_Tortevio(ResponseMessage responseMessage)
        {
            try
            {
                dynamic responseData = new System.Dynamic.ExpandoObject();
                responseData.IsSuccess = false;
                var msCon = new msEnterprisesConfiguration();
                int LanguageID = 1;
                if (responseMessage.Data.LanguageID != 0)
                {
                    LanguageID = responseMessage.Data.LanguageID;
                }
                McheckInformation mcheckInformation = new McheckInformation();
                if (responseMessage.IsSuccess && responseMessage.Data.DeviceInformation != null)
                {
                    mcheckInformation.StoreID = responseMessage.Data.StoreID;
                    mcheckInformation.PartnerID = responseMessage.Data.EnterprisePartnerID;
                    mcheckInformation.listMcheckInformationTest = null;
                    if (responseMessage.Data.DeviceInformation != null)
                    {
                        mcheckInformation.DeviceInformation = null;
                        mcheckInformation.DiagnosticInformation = null;
                        mcheckInformation.DeviceInformation = JsonConvert.DeserializeObject<DataTable>(JsonConvert.SerializeObject(responseMessage.Data.DeviceInformation));
                        mcheckInformation.DiagnosticInformation = JsonConvert.DeserializeObject<DataTable>(JsonConvert.SerializeObject(responseMessage.Data.DiagnosticInformation));
                        DataRow[] dataRows = responseMessage.Data.DeviceInformation.Select("DiagnosticName in ('IMEI1')");
                        if (dataRows.Length != 0)
                        {
                            mcheckInformation.IMEI1 = Convert.ToString(dataRows[0]["DiagnosticValue"]);
                        }
                        dataRows = responseMessage.Data.DeviceInformation.Select("DiagnosticName in ('SerialNumber')");
                        if (dataRows.Length != 0)
                        {
                            mcheckInformation.SerialNumber = Convert.ToString(dataRows[0]["DiagnosticValue"]);
                        }
                        dataRows = responseMessage.Data.DeviceInformation.Select("DiagnosticName in ('OperatingSystem')");
                        if (dataRows.Length != 0)
                        {
                            mcheckInformation._OperatingSystem = Convert.ToString(dataRows[0]["DiagnosticValue"]);
                        }
                        dataRows = responseMessage.Data.DeviceInformation.Select("DiagnosticName in ('CDMAGSM')");
                        if (dataRows.Length != 0)
                        {
                            mcheckInformation.CDMAGSM = Convert.ToString(dataRows[0]["DiagnosticValue"]);
                        }
                        dataRows = responseMessage.Data.DeviceInformation.Select("DiagnosticName in ('IMEI2')");
                        if (dataRows.Length != 0)
                        {
                            mcheckInformation.IMEI2 = Convert.ToString(dataRows[0]["DiagnosticValue"]);
                        }
                        dataRows = responseMessage.Data.DeviceInformation.Select("DiagnosticName in ('Capacity')");
                        if (dataRows.Length != 0)
                        {
                            if (dataRows[0]["DiagnosticValue"].ToString().ToLower().Contains("gb"))
                            {
                                mcheckInformation.Capacity = dataRows[0]["DiagnosticValue"].ToString();
                            }
                            else if (!string.IsNullOrEmpty(dataRows[0]["DiagnosticValue"].ToString()))
                            {
                                long num = Convert.ToInt64(dataRows[0]["DiagnosticValue"].ToString()) / 1073741824;
                                mcheckInformation.Capacity = returnStorage(num).ToString();
                            }
                        }
                        dataRows = responseMessage.Data.DeviceInformation.Select("DiagnosticName in ('MPN')");
                        if (dataRows.Length != 0)
                        {
                            mcheckInformation.MPN = Convert.ToString(dataRows[0]["DiagnosticValue"]);
                        }
                        dataRows = responseMessage.Data.DeviceInformation.Select("DiagnosticName in ('WiFiAddress')");
                        if (dataRows.Length != 0)
                        {
                            mcheckInformation.WiFiAddress = Convert.ToString(dataRows[0]["DiagnosticValue"]);
                        }
                        dataRows = responseMessage.Data.DeviceInformation.Select("DiagnosticName in ('Model')");
                        if (dataRows.Length != 0)
                        {
                            mcheckInformation.Model = Convert.ToString(dataRows[0]["DiagnosticValue"]).Replace("|", "");
                        }
                        dataRows = responseMessage.Data.DeviceInformation.Select("DiagnosticName in ('Color')");
                        if (dataRows.Length != 0)
                        {
                            mcheckInformation.Color = Convert.ToString(dataRows[0]["DiagnosticValue"]);
                        }
                        dataRows = responseMessage.Data.DeviceInformation.Select("DiagnosticName in ('BatteryCondition')");
                        if (dataRows.Length != 0)
                        {
                            mcheckInformation.BatteryCondition = Convert.ToString(dataRows[0]["DiagnosticValue"]);
                        }
                        dataRows = responseMessage.Data.DeviceInformation.Select("DiagnosticName in ('Manufacturer')");
                        if (dataRows.Length != 0)
                        {
                            mcheckInformation.Manufacturer = Convert.ToString(dataRows[0]["DiagnosticValue"]);
                        }
                        dataRows = responseMessage.Data.DeviceInformation.Select("DiagnosticName in ('OperatingSystemVersion')");
                        if (dataRows.Length != 0)
                        {
                            mcheckInformation.OperatingSystemVersion = Convert.ToString(dataRows[0]["DiagnosticValue"]);
                        }
                        dataRows = responseMessage.Data.DeviceInformation.Select("DiagnosticName in ('SimLessDevice')");
                        if (dataRows.Length != 0)
                        {
                            mcheckInformation.SimLessDevice = Convert.ToString(dataRows[0]["DiagnosticValue"]);
                        }
                        dataRows = responseMessage.Data.DeviceInformation.Select("DiagnosticName in ('MACAddress')");
                        if (dataRows.Length != 0)
                        {
                            mcheckInformation.MACAddress = Convert.ToString(dataRows[0]["DiagnosticValue"]);
                        }
                        dataRows = responseMessage.Data.DeviceInformation.Select("DiagnosticName in ('FMIP')");
                        if (dataRows.Length != 0)
                        {
                            mcheckInformation.FMIP = Convert.ToString(dataRows[0]["DiagnosticValue"]);
                        }
                        dataRows = responseMessage.Data.DeviceInformation.Select("DiagnosticName in ('UDID')");
                        if (dataRows.Length != 0)
                        {
                            mcheckInformation.UDIID = Convert.ToString(dataRows[0]["DiagnosticValue"]);
                        }
                        mcheckInformation.UDIID = responseMessage.Data.UDI;
                        msTransaction_MS msTransaction_MS = new msTransaction_MS();
                        DataTable dataTable = JsonConvert.DeserializeObject<DataTable>((string)msTransaction_MS.McheckInformation(mcheckInformation));
                        if (dataTable != null && dataTable.Rows.Count > 0)
                        {
                            int id = Convert.ToInt32(dataTable.Rows[0][0]);
                            if (id > 0)
                            {
                                mcheckInformation.McheckInformationId = id;
                            }
                        }
                    }
                }
                
                dynamic mcheckMapTableObj = new msTransaction_MS().GetMcheckMapTestResult(mcheckInformation);
                List<MCheckResult> mcheckMapTableList= JsonConvert.DeserializeObject<List<MCheckResult>>(mcheckMapTableObj);
                blCellDe_Common bLCellDe_Common = new blCellDe_Common(responseMessage.Data.EnterprisePartnerID, responseMessage.Data.CacheManagerID);
                dynamic dynamic = new System.Dynamic.ExpandoObject();
                dynamic.EnterprisePartnerID = responseMessage.Data.EnterprisePartnerID;
                List<Grading> list = bLCellDe_Common.getGradingDetail(dynamic);
                list = list.Where((Grading x) => x.LanguageID == LanguageID).ToList();
                string _PowerTestID = System.Configuration.ConfigurationManager.AppSettings["PowerTestID"].ToString();
                List<Grading> list2 = list.Where((Grading x) => x.TestID != Convert.ToInt32(_PowerTestID)).ToList();
                list2 = list2.Where((Grading x) => x.TestTypeID != 2).ToList();
                string text = _PowerTestID;
                string text2 = "";
                foreach (int item2 in list2.Select((Grading x) => x.TestID).Distinct().ToList())
                {
                    List<Grading> list4 = list2.Where((Grading x) => x.TestID == item2).ToList();
                    int num = 0;
                    Grading grading = list4[0];
                    if (grading.McheckTestID > 0)
                    {
                        foreach (Grading item in list4)
                        {
                            MCheckResult mCheckResult = mcheckMapTableList.Find((MCheckResult x) => x.McheckTestID == item.McheckTestID);
                            if (mCheckResult != null)
                            {
                                if (mCheckResult.TestResult)
                                {
                                    num++;
                                }
                            }
                        }
                        if (list4.Count == num)
                        {
                            if (text != "")
                            {
                                string text3 = text;
                                grading = list4[0];
                                text = text3 + "," + grading.TestID;
                            }
                            else
                            {
                                string str = text;
                                grading = list4[0];
                                text = str + grading.TestID;
                            }
                        }
                        else if (text2 != "")
                        {
                            string text4 = text2;
                            grading = list4[0];
                            text2 = text4 + "," + grading.TestID;
                        }
                        else
                        {
                            string str2 = text2;
                            grading = list4[0];
                            text2 = str2 + grading.TestID;
                        }
                    }
                    else if (text != "")
                    {
                        string text5 = text;
                        grading = list4[0];
                        text = text5 + "," + grading.TestID;
                    }
                    else
                    {
                        string str3 = text;
                        grading = list4[0];
                        text = str3 + grading.TestID;
                    }
                }
                dynamic dynamic3 = new System.Dynamic.ExpandoObject();
                dynamic3.PassTestIDs = text;
                dynamic3.EnterprisePartnerID = responseMessage.Data.EnterprisePartnerID;
                dynamic3.CacheManagerID = responseMessage.Data.CacheManagerID;
                dynamic3.IsMcheckDeviceAvailable = false;
                dynamic3.IsAllowedMcheckDefaultPrice = false;
                dynamic3.SKUID = responseMessage.Data.SKUID;
                dynamic dynamic4 = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(dynamic3));
                List<Price> list5 = GetAllPhonePriceList_Tortevio(dynamic4);
                string _SimCardRemoveTestID = ConfigurationManager.AppSettings["MemoryCardRemoveID"].ToString();
                string _AccountLockID = ConfigurationManager.AppSettings["AccountLockID"].ToString();
                var list6 = (from x in list.Where((Grading x) => x.TestTypeID == 2)
                             select new
                             {
                                 DeclarationID = x.TestID,
                                 Declaration = x.Test,
                                 DeclarationDetail = x.TestDetail,
                                 IsSelected = false
                             }).ToList();
                if (mcheckInformation._OperatingSystem != "Android")
                {
                    list6 = list6.Where(x => x.DeclarationID != Convert.ToInt32(_SimCardRemoveTestID)).ToList();
                }
                else
                {
                    list6 = list6.Where(x => x.DeclarationID != Convert.ToInt32(_AccountLockID)).ToList();
                }
                if (list5 != null && list5.Count > 0)
                {
                    Price price = list5.OrderByDescending((Price s) => s.CatalogPartnerPricingID).ToList().First();
                    responseData.IsSuccess = true;
                    responseData.QuotedPrice = price.QuotedPrice;
                    responseData.PercentageDeduction = price.PercentageDeduction;
                    responseData.SKUID = price.SKUID;
                    responseData.CatalogPartnerPricingID = price.CatalogPartnerPricingID;
                    responseData.LocationID = responseMessage.Data.LocationID;
                    responseData.McheckInformationID = mcheckInformation.McheckInformationId;
                    responseData.IMEI = mcheckInformation.IMEI1;
                    responseData.SerialNumber = mcheckInformation.SerialNumber;
                    responseData.FailTestId = text2;
                    responseData.PassTestId = text;
                    responseData.UserID = responseMessage.Data.UserID;
                    responseData.StoreID = responseMessage.Data.StoreID;
                    responseData.EnterprisePartnerID = responseMessage.Data.EnterprisePartnerID;
                    responseData.Declarations = list6;
                }
                logger.LogMessage("End blCellDe_Common, Method : getPriceByUDID", MessageType.Information);
                return responseData;
            }
            catch (Exception ex)
            {
                logger.LogMessage("blCellDe_Common, Method : getPriceByUDID,Exception : " + ex.Message, MessageType.Exception);
                return null;
            }
        }

    }
}
