/*
 * JSON models for a credit service. DayaResponse carries a success flag, a DayaDiscount payload
 * and error descriptions, and DayaLogin holds an access token. Credit can only be set from outside
 * through AvailableCredit, which stores it as an int.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.DiscountCloud.Model
{
#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member
    public class DayaResponse
    {
        public bool Succeeded { get; set; }
        public DayaDiscount Payload { get; set; }
        public List<DayaErrors> Errors { get; set; }
    }
    public class DayaErrors
    {
        public string Description { get; set; }
    }
    public class DayaDiscount
    {
        /// <summary>
        /// Write-only input to Credit. Convert.ToInt32 rounds to the nearest integer with ties to
        /// even, so 12.5 gives 12 and 13.5 gives 14. A value outside the int range throws
        /// OverflowException.
        /// </summary>
        public decimal AvailableCredit
        {
            set
            {
                Credit = Convert.ToInt32(value);
            }
        }
        public int Credit { get; private set; }
    }

    public class DayaLogin
    {
        public string access_token { get; set; }
    }
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member
}
