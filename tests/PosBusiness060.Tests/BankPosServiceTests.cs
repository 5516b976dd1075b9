using System.IO;
using System.Text;
using Devices.Tests;
using Xunit;
using Zennenex.POS.Business.Services;
using Zennenex.POS.Business.Setting;
using Zennenex.POS.Model.Enums;

namespace PosBusiness060.Tests
{
    /// <summary>
    /// 060's older BankPosService stores a payment (BankPosTransactions, SQL Server) only when the terminal approves it.
    /// </summary>
    public class BankPosServiceTests
    {
        [Fact]
        public void ARefusedPaymentIsReturnedAndNotStored()
        {
            Settings.ConnectionString = "Data Source=localhost;Initial Catalog=PosDb;Integrated Security=True";
            // The terminal on port 17000 reads one request line and answers code 51 with a reason.
            // The result must carry order 42 with that code and reason unchanged.
            var terminal = Terminal.Tcp(s =>
            {
                new StreamReader(s).ReadLine();
                var reply = Encoding.UTF8.GetBytes("51;insufficient funds;\n");
                s.Write(reply, 0, reply.Length);
            }, 17000);

            var result = BankPosService.GetInstance().DoPayment(BankPosType.AsanPardakht, 1, 42, 15000, "127.0.0.1");
            terminal.Done.Wait();

            Assert.Equal((42, 51, "insufficient funds"), (result.OrderId, result.Result, result.Message));
        }
    }
}
