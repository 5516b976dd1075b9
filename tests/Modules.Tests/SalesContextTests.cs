using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using Xunit;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Data.SqlServer;

namespace Modules.Tests
{
    public class SalesContextTests
    {
        [Fact]
        public void InvoiceLinesOfOneMenuKeepTheirOwnProducts()
        {
            var rows = new List<CustomFactureWithRelatedEntities>
            {
                new CustomFactureWithRelatedEntities { fc1FACTURE_CONTAINER_ID = 1, fc1WARE_ID = 10, fc1MENU_ID = 4, mu1MENU_ID = 4, wr1WARE_ID = 10, wr1WARE_NAME_VC = "Tea" },
                new CustomFactureWithRelatedEntities { fc1FACTURE_CONTAINER_ID = 2, fc1WARE_ID = 20, fc1MENU_ID = 4, mu1MENU_ID = 4, wr1WARE_ID = 20, wr1WARE_NAME_VC = "Coffee" }
            };
            // ConvertToInvoiceContainers is private, so it is reached by reflection.
            var convert = typeof(SalesContext).GetMethod("ConvertToInvoiceContainers", BindingFlags.NonPublic | BindingFlags.Instance);

            // GetUninitializedObject makes a SalesContext without running its constructor. The
            // conversion works only on the rows passed in.
            var lines = (List<FactureContainer>)convert.Invoke(FormatterServices.GetUninitializedObject(typeof(SalesContext)), new object[] { rows });

            // Both rows share menu 4, and the second line has to keep its own ware rather than the
            // first one's.
            Assert.Equal("Coffee", lines[1].Ware.Name);
        }
    }
}
