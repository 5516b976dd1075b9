/*
 * Fiscal period with start and end dates and a default-selection flag; ToString shows the name and
 * both dates as yy/MM/dd under the fa-IR culture.
 */
using System;
using Garnono.Core.Enums;

namespace Garnono.Core.Models
{
    public class FiscalPeriod : EntityBase
    {
        public DateTime start, end;
        public bool selectByDefault;

        public override string ToString()
        {
            return String.Format(new System.Globalization.CultureInfo("fa-IR"), "{0}, [ {1:yy/MM/dd} - {2:yy/MM/dd} ]",
            Name, start, end);
        }
    }
}
