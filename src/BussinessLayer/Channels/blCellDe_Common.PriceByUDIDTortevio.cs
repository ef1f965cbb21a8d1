/*
 * Turns a diagnosed device request into a trade-in price answer. Named diagnostic values are
 * copied from the request's DeviceInformation table into an McheckInformation record, which is
 * passed to msTransaction_MS; a positive id in the reply is kept, and per-test results for the
 * record are then fetched. Those results are checked against the partner's grading rows for the
 * request language to build comma-separated pass and fail test id lists. The pass list goes to
 * GetAllPhonePriceList_Tortevio, and the row with the highest CatalogPartnerPricingID fills the
 * dynamic result, along with declarations filtered by operating system. Any exception is logged
 * and returns null.
 */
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
        /// <summary>
        /// Returns an ExpandoObject that only has IsSuccess set to false when no price row comes
        /// back, a fully filled object when one does, and null when any step throws. Callers must
        /// therefore treat null and IsSuccess false as two different outcomes.
        /// </summary>
        public dynamic getPriceByUDID_Tortevio(ResponseMessage responseMessage)
        {
            try
            {
                // IsSuccess stays false unless a price row is found further down.
                dynamic responseData = new System.Dynamic.ExpandoObject();
                responseData.IsSuccess = false;
                // A LanguageID of 0 in the request means none was given, so 1 is used; this value
                // filters the grading rows.
                int LanguageID = 1;
                if (responseMessage.Data.LanguageID != 0)
                {
                    LanguageID = responseMessage.Data.LanguageID;
                }
                McheckInformation mcheckInformation = new McheckInformation();
                // If the request failed or has no device table, the record stays at its defaults,
                // but grading and pricing still run with it and McheckInformationId is never set.
                if (responseMessage.IsSuccess && responseMessage.Data.DeviceInformation != null)
                {
                    mcheckInformation.StoreID = responseMessage.Data.StoreID;
                    mcheckInformation.PartnerID = responseMessage.Data.EnterprisePartnerID;
                    mcheckInformation.listMcheckInformationTest = null;
                    if (responseMessage.Data.DeviceInformation != null)
                    {
                        mcheckInformation.DeviceInformation = null;
                        mcheckInformation.DiagnosticInformation = null;
                        // The JSON round trip turns both request values into DataTable objects and
                        // stores them on the record.
                        mcheckInformation.DeviceInformation = JsonConvert.DeserializeObject<DataTable>(JsonConvert.SerializeObject(responseMessage.Data.DeviceInformation));
                        mcheckInformation.DiagnosticInformation = JsonConvert.DeserializeObject<DataTable>(JsonConvert.SerializeObject(responseMessage.Data.DiagnosticInformation));
                        // Every lookup below follows one pattern: filter rows by DiagnosticName
                        // and take DiagnosticValue from the first match only. A name that is
                        // missing leaves its field unset, and duplicate names after the first are
                        // ignored.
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
                            // A value containing "gb" in any case is kept as text. Any other
                            // non-empty value is read as a byte count and integer-divided by 2^30.
                            // For example, "68719476736" becomes 64, which is passed to
                            // returnStorage. A non-numeric value throws here, and the method then
                            // returns null.
                            if (dataRows[0]["DiagnosticValue"].ToString().ToLower().Contains("gb"))
                            {
                                mcheckInformation.Capacity = dataRows[0]["DiagnosticValue"].ToString();
                            }
                            else if (!string.IsNullOrEmpty(dataRows[0]["DiagnosticValue"].ToString()))
                            {
                                long storage = Convert.ToInt64(dataRows[0]["DiagnosticValue"].ToString()) / 1073741824;
                                mcheckInformation.Capacity = returnStorage(storage).ToString();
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
                            // Every "|" character is stripped from the model text.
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
                        // The request's UDI always replaces the UDID value read from the table
                        // just above.
                        mcheckInformation.UDIID = responseMessage.Data.UDI;
                        msTransaction_MS objTransaction = new msTransaction_MS();
                        // The reply is JSON parsed as a table, and its first cell is read as the
                        // record id. Only a value greater than zero is recorded.
                        DataTable dataTable = JsonConvert.DeserializeObject<DataTable>(objTransaction.McheckInformation(mcheckInformation));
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
                
                // This runs even when the record was never filled, so it is then queried with
                // default values.
                dynamic mcheckMapTableObj = new msTransaction_MS().GetMcheckMapTestResult(mcheckInformation);
                List<MCheckResult> mcheckMapTableList= JsonConvert.DeserializeObject<List<MCheckResult>>(mcheckMapTableObj);
                // A separate instance built for the request's partner and cache manager is used
                // for the grading lookup.
                blCellDe_Common objCommon = new blCellDe_Common(responseMessage.Data.EnterprisePartnerID, responseMessage.Data.CacheManagerID);
                dynamic oGrading = new System.Dynamic.ExpandoObject();
                oGrading.EnterprisePartnerID = responseMessage.Data.EnterprisePartnerID;
                List<Grading> lstgrading = objCommon.getGradingDetail(oGrading);
                // The language-filtered list is reused later for the declarations.
                lstgrading = lstgrading.Where(x => x.LanguageID == LanguageID).ToList();
                // A missing PowerTestID setting makes ToString throw, which leads to a null
                // return. The power test is left out of the grading loop and instead seeds the
                // pass list.
                string _PowerTestID = System.Configuration.ConfigurationManager.AppSettings["PowerTestID"].ToString();
                List<Grading> lstFilter = lstgrading.Where(x => x.TestID != Convert.ToInt32(_PowerTestID)).ToList();
                // Rows with TestTypeID 2 are declarations, which are built separately below, so
                // they are not graded.
                lstFilter = lstFilter.Where(x => x.TestTypeID != 2).ToList();
                string PassTestId = _PowerTestID;
                string FailTestId = "";
                // Each distinct TestID can have several option rows. The test passes only when
                // every row has a matching result with TestResult true; a row with no result
                // counts as not passed.
                foreach (int testId in lstFilter.Select(x => x.TestID).Distinct().ToList())
                {
                    List<Grading> itemTests = lstFilter.Where(x => x.TestID == testId).ToList();
                    int TotalOptionCount = 0;
                    Grading firstTest = itemTests[0];
                    // The first row decides the path. If its McheckTestID is 0 or less, the test
                    // goes straight to the pass list without checking any result.
                    if (firstTest.McheckTestID > 0)
                    {
                        foreach (Grading item in itemTests)
                        {
                            // Find takes the first result with a matching McheckTestID.
                            MCheckResult itemMCheckResult = mcheckMapTableList.Find(x => x.McheckTestID == item.McheckTestID);
                            if (itemMCheckResult != null)
                            {
                                if (itemMCheckResult.TestResult)
                                {
                                    TotalOptionCount++;
                                }
                            }
                        }
                        // For example, a test with 3 option rows but only 2 true results gives 2
                        // against 3, so its id goes to the fail list.
                        if (itemTests.Count == TotalOptionCount)
                        {
                            // The pass list is seeded with the power test id, so a comma is
                            // normally added. With PowerTestID "5" and tests 12 and 14 passing,
                            // the result is "5,12,14".
                            if (PassTestId != "")
                            {
                                PassTestId = PassTestId + "," + firstTest.TestID;
                            }
                            else
                            {
                                PassTestId = PassTestId + firstTest.TestID;
                            }
                        }
                        else if (FailTestId != "")
                        {
                            // The fail list starts empty, so its first id is added without a
                            // leading comma.
                            FailTestId = FailTestId + "," + firstTest.TestID;
                        }
                        else
                        {
                            FailTestId = FailTestId + firstTest.TestID;
                        }
                    }
                    else if (PassTestId != "")
                    {
                        PassTestId = PassTestId + "," + firstTest.TestID;
                    }
                    else
                    {
                        PassTestId = PassTestId + firstTest.TestID;
                    }
                }
                // The two device-related flags are always sent as false, and only the pass list is
                // sent, not the fail list.
                dynamic objPrice = new System.Dynamic.ExpandoObject();
                objPrice.PassTestIDs = PassTestId;
                objPrice.EnterprisePartnerID = responseMessage.Data.EnterprisePartnerID;
                objPrice.CacheManagerID = responseMessage.Data.CacheManagerID;
                objPrice.IsMcheckDeviceAvailable = false;
                objPrice.IsAllowedMcheckDefaultPrice = false;
                objPrice.SKUID = responseMessage.Data.SKUID;
                // Serializing and then deserializing without a target type turns the ExpandoObject
                // into a Json.NET object before the price lookup gets it.
                dynamic jsonDeserializePrice = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(objPrice));
                List<Price> lstPrice = GetAllPhonePriceList_Tortevio(jsonDeserializePrice);
                // As with PowerTestID, a missing key here throws and the method returns null.
                string _MemoryCardRemoveTestID = ConfigurationManager.AppSettings["MemoryCardRemoveID"].ToString();
                string _AccountLockID = ConfigurationManager.AppSettings["AccountLockID"].ToString();
                // Declarations come from the TestTypeID 2 grading rows, and each one starts
                // unselected.
                var lstDeclarations = (from x in lstgrading.Where(x => x.TestTypeID == 2)
                             select new
                             {
                                 DeclarationID = x.TestID,
                                 Declaration = x.Test,
                                 DeclarationDetail = x.TestDetail,
                                 IsSelected = false
                             }).ToList();
                // The comparison is exact and case-sensitive. Any value other than "Android",
                // including one left unset, drops the memory-card declaration; "Android" drops the
                // account-lock declaration instead.
                if (mcheckInformation._OperatingSystem != "Android")
                {
                    lstDeclarations = lstDeclarations.Where(x => x.DeclarationID != Convert.ToInt32(_MemoryCardRemoveTestID)).ToList();
                }
                else
                {
                    lstDeclarations = lstDeclarations.Where(x => x.DeclarationID != Convert.ToInt32(_AccountLockID)).ToList();
                }
                if (lstPrice != null && lstPrice.Count > 0)
                {
                    // When several price rows are returned, the one with the largest
                    // CatalogPartnerPricingID wins.
                    Price price = lstPrice.OrderByDescending(s => s.CatalogPartnerPricingID).ToList().First();
                    responseData.IsSuccess = true;
                    responseData.QuotedPrice = price.QuotedPrice;
                    responseData.PercentageDeduction = price.PercentageDeduction;
                    responseData.SKUID = price.SKUID;
                    responseData.CatalogPartnerPricingID = price.CatalogPartnerPricingID;
                    responseData.LocationID = responseMessage.Data.LocationID;
                    // This holds the record id only when the call to msTransaction_MS returned a
                    // positive one.
                    responseData.McheckInformationID = mcheckInformation.McheckInformationId;
                    responseData.IMEI = mcheckInformation.IMEI1;
                    responseData.SerialNumber = mcheckInformation.SerialNumber;
                    responseData.FailTestId = FailTestId;
                    responseData.PassTestId = PassTestId;
                    responseData.UserID = responseMessage.Data.UserID;
                    responseData.StoreID = responseMessage.Data.StoreID;
                    responseData.EnterprisePartnerID = responseMessage.Data.EnterprisePartnerID;
                    responseData.Declarations = lstDeclarations;
                }
                // This is logged whether or not a price was found.
                logger.LogMessage("End blCellDe_Common, Method : getPriceByUDID", MessageType.Information);
                return responseData;
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, and null is returned in place of the
                // response object.
                logger.LogMessage("blCellDe_Common, Method : getPriceByUDID,Exception : " + ex.Message, MessageType.Exception);
                return null;
            }
        }

    }
}
