/*
 * Pairs a DateTime, which defaults to DateTime.MinValue when unset, with a success flag.
 */
using System;

namespace SelsaNor_ModelLayer
{
    public class ChacheAuditModel
    {
        public DateTime ChacheAuditDate { get; set; }
        public bool IsSuccess { get; set; }
    }
}
