using System;
using System.Reflection;
using Xunit;
using Zennenex.POS.PrintController;

namespace Printing.Tests
{
    public class QrCodePrintControlTests
    {
        [Fact]
        public void GatewayRequest_OrderAtIsTheInvoiceTimeToTheSecond()
        {
            // A private method, so it is invoked by reflection.
            var body = (string)typeof(QrCodePrintControl).GetMethod("GetJsonBody", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(new QrCodePrintControl(null, null), new object[] { 50, 200000, new DateTime(2024, 3, 5, 9, 7, 45, 123) });

            // The time is written as yyyyMMddHHmmss: 2024-03-05 09:07:45.123 gives
            // "20240305090745", with the milliseconds dropped.
            Assert.Contains("\"OrderAt\":\"20240305090745\"", body);
        }
    }
}
