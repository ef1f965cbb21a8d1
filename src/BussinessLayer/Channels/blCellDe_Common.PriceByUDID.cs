/*
 * Stores a device's diagnostic readout and turns its test results into a trade-in quote.
 * getPriceByUDID copies named rows from the request's DeviceInformation table into an
 * McheckInformation record, saves it through msTransaction_MS and keeps the returned ID, then
 * fetches the mapped test results for that record. It loads grading rows for the partner and
 * language and sorts each graded TestID into a comma-separated pass list or fail list. The pass
 * list is sent to GetAllPhonePriceList, and the newest price is returned with both lists and
 * declaration rows filtered by operating system; any exception is logged and yields null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Dynamic;
using System.Configuration;
using Newtonsoft.Json;
using IntegrationService.MsServices;
using FileLogger;
using BussinessLayer.IChannel;

using SelsaNor_ModelLayer;

namespace BussinessLayer.Channels
{
    public partial class blCellDe_Common : ICellDe_Common
	{
		/// <summary>
		/// Saves the diagnostic information of the device and returns its price based on the passed tests
		/// </summary>
		/// <param name="responseMessage"></param>
		/// <returns></returns>
		public dynamic getPriceByUDID(ResponseMessage responseMessage)
		{
			try
			{
				dynamic response = new ExpandoObject();

				// The flag stays false unless a price is found further down, so a response with no
				// price carries only IsSuccess.
				response.IsSuccess = false;
				// A LanguageID of 0 in the request falls back to 1; the chosen value later filters
				// the grading rows.
				int LanguageID = 1;
				if (responseMessage.Data.LanguageID != 0)
				{
					LanguageID = responseMessage.Data.LanguageID;
				}

				McheckInformation mCheckInfo = new McheckInformation();
					
				// When this block is skipped, mCheckInfo keeps its default values but is still
				// passed to GetMcheckMapTestResult below.
				if (responseMessage.IsSuccess && responseMessage.Data.DeviceInformation != null)
				{
					mCheckInfo.StoreID = responseMessage.Data.StoreID;
                    mCheckInfo.PartnerID = responseMessage.Data.EnterprisePartnerID;
					mCheckInfo.listMcheckInformationTest = null;

					if (responseMessage.Data.DeviceInformation != null)
					{
						mCheckInfo.DeviceInformation = null;
						mCheckInfo.DiagnosticInformation = null;
						// The JSON round trip builds new DataTable objects for the saved record,
						// so later changes to the request data do not reach them.
						mCheckInfo.DeviceInformation = JsonConvert.DeserializeObject<DataTable>(JsonConvert.SerializeObject(responseMessage.Data.DeviceInformation));
						mCheckInfo.DiagnosticInformation = JsonConvert.DeserializeObject<DataTable>(JsonConvert.SerializeObject(responseMessage.Data.DiagnosticInformation));

						// Each lookup uses DataTable.Select with a filter on DiagnosticName and
						// takes DiagnosticValue from the first matching row only; if no row
						// matches, the property keeps its default.
						var imei1 = responseMessage.Data.DeviceInformation.Select("DiagnosticName in ('IMEI1')");
						if (imei1.Length > 0)
						{
							mCheckInfo.IMEI1 = Convert.ToString(imei1[0]["DiagnosticValue"]);
						}

						var serialnumber = responseMessage.Data.DeviceInformation.Select("DiagnosticName in ('SerialNumber')");
						if (serialnumber.Length >0)
						{
							mCheckInfo.SerialNumber = Convert.ToString(serialnumber[0]["DiagnosticValue"]);
						}


						var operatingsystem = responseMessage.Data.DeviceInformation.Select("DiagnosticName in ('OperatingSystem')");
						if (operatingsystem.Length >0)
						{
							mCheckInfo._OperatingSystem = Convert.ToString(operatingsystem[0]["DiagnosticValue"]);
						}


						var cdmagsm = responseMessage.Data.DeviceInformation.Select("DiagnosticName in ('CDMAGSM')");
						if (cdmagsm.Length >0)
						{
							mCheckInfo.CDMAGSM = Convert.ToString(cdmagsm[0]["DiagnosticValue"]);
						}


						var imei2 = responseMessage.Data.DeviceInformation.Select("DiagnosticName in ('IMEI2')");
						if (imei2.Length >0)
						{
							mCheckInfo.IMEI2 = Convert.ToString(imei2[0]["DiagnosticValue"]);
						}

						var capacity = responseMessage.Data.DeviceInformation.Select("DiagnosticName in ('Capacity')");
						if (capacity.Length >0)
						{
							// A value that already contains "gb" in any case, such as "128GB", is
							// kept as it is; otherwise it is treated as a number and converted.
							if (capacity[0]["DiagnosticValue"].ToString().ToLower().Contains("gb"))
							{
								mCheckInfo.Capacity = capacity[0]["DiagnosticValue"].ToString();
							}
							else if (!string.IsNullOrEmpty(capacity[0]["DiagnosticValue"].ToString()))
							{
								// Integer division by 1073741824 (1024^3) drops any remainder, so
								// 68719476736 becomes 64; a non-numeric value throws here and the
								// catch returns null.
								long storage = Convert.ToInt64(capacity[0]["DiagnosticValue"].ToString()) / 1073741824;
								mCheckInfo.Capacity = returnStorage(storage).ToString();
							}
						}

						var mpn = responseMessage.Data.DeviceInformation.Select("DiagnosticName in ('MPN')");
						if (mpn.Length >0)
						{
							mCheckInfo.MPN = Convert.ToString(mpn[0]["DiagnosticValue"]);
						}

						var wifiAddress = responseMessage.Data.DeviceInformation.Select("DiagnosticName in ('WiFiAddress')");
						if (wifiAddress.Length >0)
						{
							mCheckInfo.WiFiAddress = Convert.ToString(wifiAddress[0]["DiagnosticValue"]);
						}

						var model = responseMessage.Data.DeviceInformation.Select("DiagnosticName in ('Model')");
						if (model.Length >0)
						{
							// Every "|" character is removed from the model text before it is
							// stored.
							mCheckInfo.Model = Convert.ToString(model[0]["DiagnosticValue"]).Replace("|", "");
						}

						var color = responseMessage.Data.DeviceInformation.Select("DiagnosticName in ('Color')");
						if (color.Length >0)
						{
							mCheckInfo.Color = Convert.ToString(color[0]["DiagnosticValue"]);
						}

						var batteryCondition = responseMessage.Data.DeviceInformation.Select("DiagnosticName in ('BatteryCondition')");
						if (batteryCondition.Length >0)
						{
							mCheckInfo.BatteryCondition = Convert.ToString(batteryCondition[0]["DiagnosticValue"]);
						}

						var manufacturer = responseMessage.Data.DeviceInformation.Select("DiagnosticName in ('Manufacturer')");
						if (manufacturer.Length >0)
						{
							mCheckInfo.Manufacturer = Convert.ToString(manufacturer[0]["DiagnosticValue"]);
						}

						var operatingSystemVersion = responseMessage.Data.DeviceInformation.Select("DiagnosticName in ('OperatingSystemVersion')");
						if (operatingSystemVersion.Length >0)
						{
							mCheckInfo.OperatingSystemVersion = Convert.ToString(operatingSystemVersion[0]["DiagnosticValue"]);
						}

						var simLessDevice = responseMessage.Data.DeviceInformation.Select("DiagnosticName in ('SimLessDevice')");
						if (simLessDevice.Length > 0)
						{
							mCheckInfo.SimLessDevice = Convert.ToString(simLessDevice[0]["DiagnosticValue"]);
						}

						var macAddress = responseMessage.Data.DeviceInformation.Select("DiagnosticName in ('MACAddress')");
						if (macAddress.Length >0)
						{
							mCheckInfo.MACAddress = Convert.ToString(macAddress[0]["DiagnosticValue"]);
						}

						var fmip = responseMessage.Data.DeviceInformation.Select("DiagnosticName in ('FMIP')");
						if (fmip.Length >0)
						{
							mCheckInfo.FMIP = Convert.ToString(fmip[0]["DiagnosticValue"]);
						}

						var udiId = responseMessage.Data.DeviceInformation.Select("DiagnosticName in ('UDID')");
						if (udiId.Length >0)
						{
							mCheckInfo.UDIID = Convert.ToString(udiId[0]["DiagnosticValue"]);
						}

						// This assignment runs after the UDID row lookup, so the stored UDIID is
						// always the request's UDI value.
						mCheckInfo.UDIID = responseMessage.Data.UDI;

						msTransaction_MS db = new msTransaction_MS();

						// The save call returns JSON that is read as a table. The first column of
						// its first row becomes the record ID only when it is positive; otherwise
						// McheckInformationId keeps its default.
						DataTable MsDataTable = JsonConvert.DeserializeObject<DataTable>(db.McheckInformation(mCheckInfo));
						if (MsDataTable != null && MsDataTable.Rows.Count > 0)
						{
							int Id = Convert.ToInt32(MsDataTable.Rows[0][0]);
							if (Id > 0)
							{
								mCheckInfo.McheckInformationId = Id;
							}
						}
					}

				}

				

                // The returned JSON becomes a list of MCheckResult, which is matched to grading
                // rows by McheckTestID in the loop below.
                dynamic resultData = new msTransaction_MS().GetMcheckMapTestResult(mCheckInfo);
				List<MCheckResult> lstmCheckResults = JsonConvert.DeserializeObject<List<MCheckResult>>(resultData);

				blCellDe_Common objCommon = new blCellDe_Common(responseMessage.Data.EnterprisePartnerID, responseMessage.Data.CacheManagerID);

				dynamic oGrading = new ExpandoObject();

				oGrading.EnterprisePartnerID = responseMessage.Data.EnterprisePartnerID;
				// A separate instance built with the request's partner and cache manager IDs loads
				// the grading rows, which are then narrowed to the chosen language.
				List<Grading> lstgrading = objCommon.getGradingDetail(oGrading);
				lstgrading = lstgrading.Where(x => x.LanguageID == LanguageID).ToList();

				string _PowerTestID = ConfigurationManager.AppSettings["PowerTestID"].ToString();

				// The power test and all declaration rows (TestTypeID 2) are left out of grading,
				// because the power test is always counted as passed and declarations are returned
				// separately.
				var lstFilter = lstgrading.Where(x => x.TestID != Convert.ToInt32(_PowerTestID)).ToList();
				lstFilter = lstFilter.Where(x => x.TestTypeID != 2).ToList();

				// The pass list always starts with the configured power test ID, so later IDs are
				// appended after a comma.
				string PassTestId = _PowerTestID;
				string FailTestId = "";
				// Each TestID is handled once, even when several grading rows share it.
				foreach (int testId in lstFilter.Select(x => x.TestID).Distinct().ToList())
				{
                    var itemTests = lstFilter.Where(x => x.TestID == testId).ToList();
					int TotalOptionCount = 0;
                    // This row always exists because testId was taken from lstFilter, and its
                    // McheckTestID decides whether the test is checked against results at all.
                    Grading getFirstElement = lstFilter.Where(x => x.TestID == testId).ToList()[0];
                    if (getFirstElement.McheckTestID > 0)
                    {
                        foreach (Grading itemTest in lstFilter.Where(x => x.TestID == testId))
                        {
                            // A grading row counts as passed only if a result with its
                            // McheckTestID exists and has TestResult true; a missing result counts
                            // as failed.
                            MCheckResult itemMCheckResult = lstmCheckResults.Find(x => x.McheckTestID == itemTest.McheckTestID);
                            TotalOptionCount = TotalOptionCount + (itemMCheckResult != null ? (itemMCheckResult.TestResult == true ? 1 : 0) : 0);
                        }

                        // The test passes only when every one of its rows passed. For example,
                        // TestID 5 with rows for McheckTestIDs 11 and 12, where 11 is true and 12
                        // false, counts 1 of 2 and is added to FailTestId.
                        if (itemTests.Count == TotalOptionCount)
                        {
                            if (PassTestId != "")
                                PassTestId = PassTestId + "," + getFirstElement.TestID;
                            else
                                PassTestId = PassTestId + getFirstElement.TestID;
                        }
                        else
                        {
                            if (FailTestId != "")
                                FailTestId = FailTestId + "," + getFirstElement.TestID;
                            else
                                FailTestId = FailTestId + getFirstElement.TestID;
                        }
                    }
					else
					{
                        // A test whose first row has no positive McheckTestID has no result to
                        // check, so it is added to the pass list.
                        if (PassTestId != "")
                            PassTestId = PassTestId + "," + getFirstElement.TestID;
                        else
                            PassTestId = PassTestId + getFirstElement.TestID;
                    }
                    
                }

                dynamic objPrice = new ExpandoObject();
                objPrice.PassTestIDs = PassTestId;
                objPrice.EnterprisePartnerID = responseMessage.Data.EnterprisePartnerID;
                objPrice.CacheManagerID = responseMessage.Data.CacheManagerID;

                objPrice.IsMcheckDeviceAvailable = false;
                objPrice.IsAllowedMcheckDefaultPrice = false;
                objPrice.SKUID = responseMessage.Data.SKUID;

                // Serializing and deserializing without a target type turns the ExpandoObject into
                // a Json.NET JObject before it is handed to GetAllPhonePriceList.
                dynamic jsonDeserializePrice = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(objPrice));

                List<Price> price = this.GetAllPhonePriceList(jsonDeserializePrice);
                string _MemoryCardRemoveTestID = ConfigurationManager.AppSettings["MemoryCardRemoveID"].ToString();
                string _AccountLockID = ConfigurationManager.AppSettings["AccountLockID"].ToString();
                // Rows with TestTypeID 2 become declarations, each created with its flag set to
                // false.
                List<DeclarationModel<int, string, string, bool>> lstDeclarations = lstgrading.Where(x => x.TestTypeID == 2).Select(x => new DeclarationModel<int, string, string, bool>(x.TestID, x.Test, x.TestDetail, false)).ToList();
                // The comparison is exact and case-sensitive, so any value other than "Android",
                // including a missing one, removes the memory-card declaration; an Android device
                // loses the account-lock declaration instead.
                if (mCheckInfo._OperatingSystem != "Android")
                {
                    lstDeclarations = lstDeclarations.Where(x => x.DeclarationID != Convert.ToInt32(_MemoryCardRemoveTestID)).ToList();
                }
                else
                {
                    lstDeclarations = lstDeclarations.Where(x => x.DeclarationID != Convert.ToInt32(_AccountLockID)).ToList();
                }


                if (price!=null && price.Count > 0)
                {
                    // When several prices come back, the one with the highest
                    // CatalogPartnerPricingID is quoted.
                    var objprice = price.OrderByDescending(s => s.CatalogPartnerPricingID).ToList().First();
                    response.IsSuccess = true;
                    response.QuotedPrice = objprice.QuotedPrice;
                    response.PercentageDeduction = objprice.PercentageDeduction;
                    response.SKUID = objprice.SKUID;
                    response.CatalogPartnerPricingID = objprice.CatalogPartnerPricingID;
                    response.LocationID = responseMessage.Data.LocationID;
                    response.McheckInformationID = mCheckInfo.McheckInformationId;
                    response.IMEI = mCheckInfo.IMEI1;
                    response.SerialNumber = mCheckInfo.SerialNumber;
                    response.FailTestId = FailTestId;
                    response.PassTestId = PassTestId;
                    response.UserID = responseMessage.Data.UserID;
                    response.StoreID = responseMessage.Data.StoreID;
                    response.EnterprisePartnerID = responseMessage.Data.EnterprisePartnerID;
                    response.Declarations = lstDeclarations;
                }
                logger.LogMessage("End blSelsaNor_Common, Method : getPriceByUDID", MessageType.Debug);
                return response;
            }
            catch (Exception ex)
			{
				// Returning null here differs from the IsSuccess false result, so callers can tell
				// an exception apart from a request that found no price.
				logger.LogMessage("blSelsaNor_Common, Method : getPriceByUDID,Exception : " + ex.Message, MessageType.Error);
				return null;
			}
		}
	}
}
