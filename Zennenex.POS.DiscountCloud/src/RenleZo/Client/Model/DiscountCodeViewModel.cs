/*
 * Lookup result for a code; ServerDateTime is the clock every time check in the wrapper compares
 * against.
 */
using System;

namespace RenleZo.Client.Model
{
    public class DiscountCodeViewModel
    {
        public Branch Branch { get; set; }
        public DiscountCode DiscountCode { get; set; }
        public DiscountType DiscountType { get; set; }
        public DiscountGroup DiscountGroup { get; set; }
        public DateTime ServerDateTime { get; set; }
    }
}
