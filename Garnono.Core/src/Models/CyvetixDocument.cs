/*
 * Cyvetix document header: two dates, a numeric Fpid and a description.
 */
using System;

namespace Garnono.Core.Models
{
    public class CyvetixDocument
    {
        public DateTime Tdate { get; set; }
        public DateTime Sdate { get; set; }
        public int Fpid { get; set; }
        public string Description { get; set; }
    }
}
