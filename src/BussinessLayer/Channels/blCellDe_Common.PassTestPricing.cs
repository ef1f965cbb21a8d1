/*
 * Picks one quoted price from a device's pricing rows. When rows exist, it takes the row with the
 * largest percentage deduction and subtracts that percentage from the full price. It rounds the
 * result down, writes it into that row's QuotedPrice and returns a one-item list holding that row.
 * Any exception is logged and the method returns null.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography.X509Certificates;
using BussinessLayer;
using BussinessLayer.Channels;
using SelsaNor_ModelLayer;
using Newtonsoft.Json;
using CryptoLib;
using CacheManager;
using FileLogger;
using BarcodeLib;
using System.Web;
using System.Security.Cryptography;
using System.Data;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Renci.SshNet;
using DocumentFormat.OpenXml.Bibliography;
using System.Collections.Concurrent;
using Ghostscript.NET;
using System.Drawing.Imaging;

namespace BussinessLayer.Channels
{
    public partial class blCellDe_Common : IChannel.ICellDe_Common
    {
      	/// <summary>
      	/// obj is dynamic and must expose PassTestIDs.Value as a string. The rows in _listPricing
      	/// are changed in place, not copied.
      	/// </summary>
      	public List<Price> CalculatePricingByPassTestID(dynamic obj, List<Price> _listPricing)
        {
            try
            {

                // This alias points at the caller's list, so both count checks below look at the
                // same rows.
                List<Price> _listCalPricing = _listPricing;

                if (!string.IsNullOrWhiteSpace(obj.PassTestIDs.Value))
                {

                    if (_listCalPricing.Count > 0)
                    {
                        // The maximum is found again for each row. When several rows tie, the
                        // first in list order wins.
                        var data = _listCalPricing.Where(x => x.PercentageDeduction == _listCalPricing.Max(z => z.PercentageDeduction)).ToList().FirstOrDefault();
                        var deviceFullPrice = data.DeviceFullPrice;
                        var percentageDeduction = data.PercentageDeduction;
                        // Worked example: a full price of 500 with a 12.5 deduction gives 500 -
                        // 62.5 = 437.5.
                        double priceGet = (Convert.ToDouble(deviceFullPrice) - (Convert.ToDouble(deviceFullPrice) * Convert.ToDouble(percentageDeduction) / 100));
                        // The double goes through its string form into a decimal and is floored,
                        // so 437.5 becomes 437.
                        decimal intPrice = Math.Floor(Decimal.Parse(priceGet.ToString()));
                        data.QuotedPrice = Convert.ToString(intPrice);
                        _listCalPricing = new List<Price>();
                        _listCalPricing.Add(data);
                    }
                    else
                    {
                        var data = _listPricing.Where(x => (bool)obj.PassTestIDs.Value.ToLower().Contains(x.TestID.ToString().ToLower())).ToList().FirstOrDefault();
                        if (data == null)
                        {
                            return _listCalPricing;
                        }

                        var deviceFullPrice = data.DeviceFullPrice;
                        data.QuotedPrice = Convert.ToString(deviceFullPrice);
                        data.PercentageDeduction = 0;
                        _listCalPricing = new List<Price>();
                        _listCalPricing.Add(data);

                    }
                   
                }
                else
                {
                    // Here PassTestIDs is blank and the same max-deduction rule applies. On an
                    // empty list data is null, so the next line throws and the catch returns null.
                    var data = _listPricing.Where(x => x.PercentageDeduction == _listPricing.Max(z => z.PercentageDeduction)).ToList().FirstOrDefault();
                    var deviceFullPrice = data.DeviceFullPrice;
                    var percentageDeduction = data.PercentageDeduction;
                    double priceGet = (Convert.ToDouble(deviceFullPrice) - (Convert.ToDouble(deviceFullPrice) * Convert.ToDouble(percentageDeduction) / 100));
                    decimal intPrice = Math.Floor(Decimal.Parse(priceGet.ToString()));
                    data.QuotedPrice = Convert.ToString(intPrice);
                    _listCalPricing = new List<Price>();
                    _listCalPricing.Add(data);
                }

                return _listCalPricing;
            }
            catch (Exception ex)
            {
                // Callers get null rather than an exception, so they must check the result before
                // using it.
                logger.LogMessage("blSelsaNor_Common, Method : GetShipmentLabel, Exception: " + ex.Message.ToString(), MessageType.Error);
                return null;
            }
        }
    }
}
