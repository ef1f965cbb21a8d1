/*
 * Carries an order detail ID as text with a quote date and price; an unset QuotedDate is
 * DateTime.MinValue.
 */
using System;

namespace ModelsLayer
{
    public class UnExpectedDeviceResultModel
    {
        public string OrderDetailID { get; set; }
        public DateTime QuotedDate { get; set; }
        public decimal OlQuoteddPrice { get; set; }
    }
}
