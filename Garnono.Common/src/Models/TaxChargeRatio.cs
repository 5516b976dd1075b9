/*
 * Pairs a date with a float ratio and has no behavior.
 */
using System;

namespace Garnono.Common.Models
{
    public class TaxChargeRatio
    {
        public DateTime dt;
        public float ratio;
    }
}
