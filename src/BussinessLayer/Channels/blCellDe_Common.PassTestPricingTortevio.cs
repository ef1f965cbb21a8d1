/*
 * Reduces a list of price options to a single quoted price, chosen by whether the request object
 * carries any pass-test IDs. When IDs are present and options exist, or when no IDs are given, it
 * takes the first option with the highest percentage deduction. It then quotes that option's full
 * price less the deduction, rounded up to a whole number, and returns it as a one-item list. Any
 * exception is logged and turns into a null return.
 */
using FileLogger;
using System;
using System.Collections.Generic;
using System.Linq;

using System.Runtime;
using System.Runtime.CompilerServices;
using SelsaNor_ModelLayer;
namespace BussinessLayer.Channels
{
    public partial class blCellDe_Common : IChannel.ICellDe_Common
    {
        public List<Price> CalculatePricingByPassTestID_Tortevio(dynamic obj, List<Price> _listPricing)
        {
            try
            {
                List<Price> _listCalPricing = _listPricing;
                // PassTestIDs is read through dynamic, so its Value member is resolved at run
                // time.
                if (!string.IsNullOrWhiteSpace(obj.PassTestIDs.Value))
                {     
                    if (_listCalPricing.Count > 0)
                    {

                        // When several options share the top deduction, the first one in list
                        // order wins.
                        var data = _listCalPricing.Where(x => x.PercentageDeduction == _listCalPricing.Max(z => z.PercentageDeduction)).ToList()
                                        .FirstOrDefault();
                        dynamic price = data.DeviceFullPrice;
                        int percentDedcution = data.PercentageDeduction;
                        // Example: a full price of 250 with a 15 percent deduction gives 250 -
                        // 37.5 = 212.5.
                        double cal = Convert.ToDouble(price) - ((Convert.ToDouble(price) * percentDedcution) / 100);
                        // The result is rounded up to the next whole number, so 212.5 is quoted as
                        // 213.
                        decimal ceilingValue = Math.Ceiling(Decimal.Parse(cal.ToString()));
                        data.QuotedPrice = Convert.ToString(ceilingValue);
                        _listCalPricing = new List<Price>();
                        _listCalPricing.Add(data);
                    }
                    else
                    {
                        var data = _listPricing.Where(x => (bool)obj.PassTestIDs.Value.ToLower().Contains(x.TestID.ToString().ToLower())).ToList()
                                         .FirstOrDefault();
                        if (data == null)
                        {
                            return _listCalPricing;
                        }
                        dynamic price = data.DeviceFullPrice;
                        data.QuotedPrice = Convert.ToString(price);
                        data.PercentageDeduction = 0;
                        _listCalPricing = new List<Price>();
                        _listCalPricing.Add(data);
                    }
                }
                else
                {
                    // With blank IDs and an empty list, data is null, so the next line throws and
                    // the catch returns null.
                    var data = _listPricing.Where(x => x.PercentageDeduction == _listPricing.Max(z => z.PercentageDeduction)).ToList()
                                          .FirstOrDefault();
                    dynamic price = data.DeviceFullPrice;
                    int percentDedcution = data.PercentageDeduction;
                    double cal = Convert.ToDouble(price) - ((Convert.ToDouble(price) * percentDedcution) / 100);
                    decimal ceilingValue = Math.Ceiling(Decimal.Parse(cal.ToString()));
                    data.QuotedPrice = Convert.ToString(ceilingValue);
                    _listCalPricing = new List<Price>();
                    _listCalPricing.Add(data);
                }

                return _listCalPricing;
            }
            catch (Exception ex)
            {
                // Callers get null rather than an exception and should check for it.
                logger.LogMessage("blSelsaNor_Common, Method : GetShipmentLabel, Exception: " + ex.Message.ToString(), MessageType.ERROR);
                return null;
            }
        }
    }
}
