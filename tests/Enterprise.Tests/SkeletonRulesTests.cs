using System;
using System.Data;
using BriviTia.Business;
using FacturePrices;
using Xunit;

namespace Enterprise.Tests
{
    public class SkeletonRulesTests
    {
        [Fact]
        public void InvoicePricesApplyServiceDiscountTaxThenRounding()
        {
            var facture = new DataTable();
            foreach (var c in new[] { "FACTURE_ID", "FACTURE_SERVICE_TAX_IN", "FACTURE_DAMPING_IN", "FACTURE_DAMPING_PRICE_IN", "FACTURE_TAX_IN", "FACTURE_EXTRA_PAYMENT_IN", "FACTURE_DELIVERY_PAYMENT_IN" })
                facture.Columns.Add(c, typeof(int));
            var container = new DataTable();
            foreach (var c in new[] { "FACTURE_ID", "FACTURE_CONTAINER_ID", "FACTURE_CONTAINER_WARE_PRICE_IN" })
                container.Columns.Add(c, typeof(int));
            container.Columns.Add("FACTURE_CONTAINER_WARE_QUANTITY_VC", typeof(string));
            var description = new DataTable();
            description.Columns.Add("FACTURE_CONTAINER_ID", typeof(int));
            description.Columns.Add("DESCRIPTION_PRICE_IN", typeof(int));

            // The expected figures work out as follows. Ware 800 + descriptions 200 = 1000.
            // Service is 10% of 1000 = 100. Discount is 10% of 1150 (including delivery 50) = 115.
            // Tax is 9% of 1035, which is 93.15, taken as 93. The total is 1150 - 115 + 93 = 1128.
            DataRow row = facture.Rows.Add(1, 10, 10, 0, 9, 0, 50);
            container.Rows.Add(1, 7, 400, "2");
            // This line belongs to invoice 2. Its 999 must not reach WareTotalPrice.
            container.Rows.Add(2, 8, 999, "1");          // another invoice's line
            // Matched by container id 7 and multiplied by that line's quantity, so 2 x 100 = 200.
            description.Rows.Add(7, 100);                  // 100 per unit, times 2

            // These settings are static and stay set for later tests.
            FacturePricesControler.RoundFacturePrice = true;
            FacturePricesControler.RoundFacturePriceTo = 100;
            FacturePricesControler.RoundFacturePriceType = 0;
            var prices = FacturePricesControler.GetFacturePrices(row, container.Select(), description.Select());

            Assert.Equal(800, prices.WareTotalPrice);
            Assert.Equal(200, prices.DescriptionTotalPrice);
            Assert.Equal(100, prices.ServiceTaxPrice);
            Assert.Equal(115, prices.DiscountPrice);
            Assert.Equal(93, prices.TaxPrice);
            Assert.Equal(1100, prices.FactureTotalPrice);  // 1128 rounded to the nearest 100
            Assert.Equal(-28, prices.FactureRoundAmount);
        }

        [Fact]
        public void ScaleTareRules()
        {
            // Taring at 2.0 brings the display to 0. After that, any reading below 2.0 is invalid
            // and can't be tared.
            var scale = new Scale { Weight = 2.0 };
            Assert.True(scale.DoTare());
            Assert.Equal(0, scale.DisplayWeight, 3);
            scale.Weight = 1.5;
            Assert.False(scale.WeightIsValid);
            Assert.False(scale.DoTare());                  // can't tare below the tare
            scale.Weight = 3.0;
            scale.ClearTare();
            Assert.Equal(3.0, scale.Weight, 3);            // the gross reading stays
        }
    }
}
