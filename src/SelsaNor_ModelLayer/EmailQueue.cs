/*
 * Describes one queued email: recipient, subject, body, the order detail and event id it relates
 * to, and a list of attachments from ModelLayer_Transaction.
 */
using System.Collections.Generic;
using ModelLayer_Transaction;

namespace SelsaNor_ModelLayer
{
    public class EmailQueue
    {
        public string EmailTo { get; set; }
        public string EmailSubject { get; set; }
        public int OrderDetailID { get; set; }
        public string EmailBodyContent { get; set; }
        public int EventId { get; set; }
        public List<AttachmentsFiles> Attachments { get; set; }
    }
}
