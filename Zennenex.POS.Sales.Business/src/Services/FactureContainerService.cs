/*
 * Prices the lines of an invoice in two passes over the same list. The first pass adds up every
 * line's base price plus any service tax into a field. The second pass sets each line's
 * description price, service tax, discount and tax, and uses that field to turn an invoice-wide
 * discount into a percent. The field is state shared between the passes and is zeroed at the end
 * of CreateFactureContainer, so overlapping calls on one instance would mix their totals. The
 * public Calculate helpers do the percent arithmetic and round with Convert.ToInt32.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.POS.Sales.Data.Shared;
using Zennenex.POS.SettingController.Business.Services;
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Sales.Business.Services
{
    public class FactureContainerService : GenericEntityService<FactureContainer, IFactureContainerRepository>, IFactureContainerService
    {
        /// <summary>
        /// Running total of base price plus service tax over all lines.
        /// CalculateInvoiceDiscountablePrice fills it, the invoice-discount branch of
        /// CreateFactureContainer reads it, and the end of that method clears it.
        /// </summary>
        private int _totalFactureDiscountablePrice;

        public FactureContainerService(IFactureContainerRepository repository) : base(repository)
        {

        }

        /// <summary>
        /// Changes the given lines in place and returns the same list. The discount argument
        /// follows CalculateDiscountPercent: 100 or less is a percent, and more is an amount spread
        /// over the whole invoice. The discountable total is built before the loop because every
        /// line's invoice discount percent depends on all lines.
        /// </summary>
        public List<FactureContainer> CreateFactureContainer(List<FactureContainer> factureContainers, double serviceTaxPercent, int discount, int deliveryPrice, int factureTax)
        {
            CalculateInvoiceDiscountablePrice(factureContainers, serviceTaxPercent);
            int i = 0;
            int descriptionPrice = 0;
            int totalWarePrice = 0;
            double percentDiscount = 0;

            foreach (var ware in factureContainers)
            {
                descriptionPrice = 0;
                totalWarePrice = 0;
                percentDiscount = 0;

                i++;
                // Quantities are stored as zero or negative, and a positive one is negated. The
                // price helpers take the absolute value back, and a null quantity stays null and
                // prices as zero.
                ware.Quantity = ware.Quantity < 0 ? ware.Quantity : -1 * ware.Quantity;

                if (ware.FactureContainerDescriptions != null)
                {
                    foreach (var description in ware.FactureContainerDescriptions)
                    {
                        descriptionPrice += description.Description.Price;
                        description.UnitPrice = description.Description.Price;
                    }
                }
                ware.DescriptionPrice = descriptionPrice;

                // Example: unit price 1200, descriptions 300 and quantity -2 give (1200 + 300) × 2
                // = 3000.
                totalWarePrice = CalculateTotalBasicPrice(ware);
                if (ware.Ware?.UseFactureServiceTax == true)
                {
                    ware.ServiceTaxPrice = CalculateServiceTaxPrice(totalWarePrice, serviceTaxPercent);
                    ware.ServiceTaxPercent = serviceTaxPercent;
                }
                else
                {
                    ware.ServiceTaxPrice = 0;
                    ware.ServiceTaxPercent = 0;
                }

                // Service tax is added before the discount, so the discount percent applies to the
                // taxed amount.
                totalWarePrice += ware.ServiceTaxPrice ?? 0;

                if (ware.DefaultWareCategoryDiscountPercent > 0)
                {
                    // A category discount takes priority over the invoice discount. Its existing
                    // DiscountPrice is an amount, whatever its size, and is turned into a percent
                    // of this line's total.
                    percentDiscount = totalWarePrice == 0 ? 0 : ((double)(ware.DiscountPrice ?? 0) / (double)totalWarePrice) * 100;
                }
                else if (discount > 0)
                {
                    // Example: discount 5000, discountable total 90000 and delivery 10000 give 5
                    // percent, so a line totalling 3000 gets a discount of 150. A discount of 5
                    // would be used directly as 5 percent.
                    percentDiscount = CalculateDiscountPercent(_totalFactureDiscountablePrice + deliveryPrice, discount);
                }

                ware.DiscountPrice = CalculateDiscountPrice(totalWarePrice, percentDiscount);
                ware.DiscountPercent = percentDiscount;
                // Tax is then taken on the line total after the discount.
                totalWarePrice = totalWarePrice - (ware.DiscountPrice ?? 0);

                // factureTax acts only as a switch here: any value of zero or more lets the ware's
                // own TaxPercent apply.
                if (ware.Ware?.UseFactureTax == true && CurrentSettings.IsTaxEnabled && factureTax >= 0)
                {
                    ware.TaxPercent = ware.Ware.TaxPercent;
                }
                else
                {
                    ware.TaxPercent = 0;
                }
                ware.TaxPrice = CalculateTaxPrice(totalWarePrice, Convert.ToInt32(ware.TaxPercent ?? 0));

                ware.DefaultDiscountPercent = 0;
                ware.DefaultDiscountPrice = 0;
            }
            // Cleared so that a later call on the same instance does not add onto this invoice's
            // total.
            _totalFactureDiscountablePrice = 0;
            return factureContainers;
        }

        private int CalculateTotalBasicPrice(FactureContainer ware)
        {
            double totalPrice = 0;
            int descriptionsPrice = 0;
            foreach (var description in ware.FactureContainerDescriptions)
            {
                descriptionsPrice += description.Description.Price;
            }
            totalPrice += ((ware.UnitPrice ?? 0) + descriptionsPrice) * ((ware.Quantity ?? 0) < 0 ? -1 * (ware.Quantity ?? 0) : (ware.Quantity ?? 0));

            // Convert.ToInt32 rounds a double to the nearest integer, and exact halves go to the
            // even one.
            return Convert.ToInt32(totalPrice);
        }

        public int CalculateServiceTaxPrice(int amount, double serviceTaxPercent)
        {
            return Convert.ToInt32((amount * serviceTaxPercent) / 100);
        }

        public int CalculateDiscountPrice(int amount, double discountPercent)
        {
            return Convert.ToInt32((amount * discountPercent) / 100);
        }

        public int CalculateTaxPrice(int amount, int taxPercent)
        {
            return Convert.ToInt32(((double)amount * (double)taxPercent) / 100);
        }

        public double CalculateDiscountPercent(int amount, int discount)
        {
            // Example: discount 20 returns 20 whatever the amount, and discount 5000 on amount
            // 100000 returns 5. Any discount over 100 on a zero amount returns 0.
            if (discount <= 100)
                return discount;
            if (amount == 0)
                return 0;
            return ((double)discount / (double)amount) * 100;
        }

        private void CalculateInvoiceDiscountablePrice(List<FactureContainer> wares, double serviceTaxPercent)
        {
            foreach (var ware in wares)
            {
                int basicPrice = 0;
                basicPrice += CalculateTotalBasicPrice(ware);
                // Service tax counts only for wares that use it, the same rule the main loop
                // applies, so this total matches the lines' totals before discount.
                basicPrice += CalculateServiceTaxPrice(basicPrice, ware.Ware?.UseFactureServiceTax == true ? serviceTaxPercent : 0);
                this._totalFactureDiscountablePrice += basicPrice;
            }
        }
    }
}
