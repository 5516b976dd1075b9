/*
 * Holds the nine integer price figures of one facture. The constructor sets them once, and
 * read-only properties expose them. FacturePricesControler builds an instance either from columns
 * already stored on the FACTURE row or from its own in-memory calculation. The class has no
 * behaviour beyond storing and returning these values.
 */
using System.Data.SqlClient;

namespace FacturePrices
{
    public class FacturePrices
    {
        private int wareTotalPrice;
        private int descriptionTotalPrice;
        private int extraPaymentPrice;
        private int serviceTaxPrice;
        private int deliveryPaymentPrice;
        /// <summary>
        /// Holds the amount taken off the facture: a fixed amount, or a percentage of the subtotal
        /// computed by the controller.
        /// </summary>
        private int discountPrice;
        private int taxPrice;
        /// <summary>
        /// When built by the in-memory calculation, this total already includes the rounding
        /// adjustment held in factureRoundedAmount.
        /// </summary>
        private int factureTotalPrice;
        /// <summary>
        /// Signed difference between the rounded and unrounded total, so it is negative when the
        /// total was rounded down (for example -34 for 1234 rounded to 1200).
        /// </summary>
        private int factureRoundedAmount;

        public int WareTotalPrice
        {
            get
            {
                return wareTotalPrice;
            }
        }

        public int DescriptionTotalPrice
        {
            get
            {
                return descriptionTotalPrice;
            }
        }

        public int ExtraPaymentPrice
        {
            get
            {
                return extraPaymentPrice;
            }
        }

        public int ServiceTaxPrice
        {
            get
            {
                return serviceTaxPrice;
            }
        }

        public int DeliveryPaymentPrice
        {
            get
            {
                return deliveryPaymentPrice;
            }
        }

        public int DiscountPrice
        {
            get
            {
                return discountPrice;
            }
        }

        public int TaxPrice
        {
            get
            {
                return taxPrice;
            }
        }

        public int FactureTotalPrice
        {
            get
            {
                return factureTotalPrice;
            }
        }

        public int FactureRoundAmount
        {
            get
            {
                return factureRoundedAmount;
            }
        }

        /// <summary>
        /// Every parameter is an int and they are assigned by position, so passing two arguments in
        /// swapped order still compiles but stores the wrong figures.
        /// </summary>
        public FacturePrices(int wareTotalPrice, int descriptionTotalPrice, int extraPaymentPrice, int serviceTaxPrice, int deliveryPaymentPrice, int discountPrice, int taxPrice, int factureTotalPrice, int factureRoundAmount)
        {
            this.wareTotalPrice = wareTotalPrice;
            this.descriptionTotalPrice = descriptionTotalPrice;
            this.extraPaymentPrice = extraPaymentPrice;
            this.serviceTaxPrice = serviceTaxPrice;
            this.deliveryPaymentPrice = deliveryPaymentPrice;
            this.discountPrice = discountPrice;
            this.taxPrice = taxPrice;
            this.factureTotalPrice = factureTotalPrice;
            this.factureRoundedAmount = factureRoundAmount;
        }
    }
}
