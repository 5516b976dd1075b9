/*
 * Fiscal period with start and end dates and a default-selection flag. ToString formats both dates
 * as yy/MM/dd under the fa-IR culture.
 */
namespace Garnono.Common.Models
{
    using System;

    public class FiscalPeriod : EntityBase
    {
        public DateTime start;
        public DateTime end;
        public bool selectByDefault;
        public override string ToString()
        {
            return string.Format(HelperClass.faIR, "{0}, [ {1:yy/MM/dd} - {2:yy/MM/dd} ]", Name, start, end);
        }
    }
}
