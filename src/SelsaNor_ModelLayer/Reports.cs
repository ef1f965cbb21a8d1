/*
 * Gathers one order detail's report data: a DeviceInformation table, customer names and email,
 * created date, IMEI, payment type, quoted price with percentage deduction, request source and
 * status.
 */
using System.Data;

namespace SelsaNor_ModelLayer
{
    public class Reports
    {
        public DataTable DeviceInformation { get; set; }
        public string CompleteName { get; set; }
        public string EmailAddress { get; set; }
        public string CreatedDateUTC { get; set; }
        public string IMEI1 { get; set; }
        public string PaymentType { get; set; }
        public int PercentageDeduction { get; set; }
        public decimal QuotedPrice { get; set; }
        public string RequestFrom { get; set; }
        public string OrderDetailStatus { get; set; }
        public int OrderDetailId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
    }
}
