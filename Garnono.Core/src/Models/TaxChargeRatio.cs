/*
 * Pairs a date with a float ratio as two public fields.
 */
using System;

namespace Garnono.Core.Models
{
    public class TaxChargeRatio
    {
        public DateTime dt;
        public float ratio;
    }
}
