/*
 * Holds a settable from/to date pair and an optional nullable member id.
 */
using System;

namespace Garnono.Core.Args
{
    public class FactureSelectionOptions
    {
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public int? MemberId { get; set; }
    }
}
