using System.IO;
using System.Linq;
using System.Text;
using Devices.Tests;
using Xunit;
using Zennenex.POS.Business.Services;
using Zennenex.POS.Model.BankPos;
using Zennenex.POS.Model.Enums;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PosBusiness060.Tests
{
    /// <summary>
    /// 060's BankPosServiceNew.DoPayment (what 062's InvoicePay calls) for each bank on a LAN terminal: a stand-in
    /// terminal on the port the bank's service uses at 127.0.0.1 reads the request and answers.
    /// </summary>
    public class BankPosTests
    {
        /// <summary>
        /// Runs a terminal on the port and pays 15000 for order 42. Line terminals read up to a
        /// newline and get one appended to the reply. The others read whatever bytes are available
        /// and get the reply as is.
        /// </summary>
        static PaymentResult Pay(BankPosType bank, int port, string reply, out string request, string extraNeedCodes = null, bool lines = true)
        {
            string sent = null;
            var terminal = Terminal.Tcp(s =>
            {
                if (lines)
                    sent = new StreamReader(s).ReadLine();
                else
                    sent = Encoding.ASCII.GetString(Terminal.ReadAvailable(s));
                var bytes = Encoding.UTF8.GetBytes(reply + (lines ? "\n" : ""));
                s.Write(bytes, 0, bytes.Length);
            }, port);
            var result = BankPosServiceNew.GetInstance().DoPayment(bank, 1, 42, 15000, "127.0.0.1", extraNeedCodes);
            // Waiting for the terminal guarantees that sent is written before it is read.
            terminal.Done.Wait();
            request = sent;
            return result;
        }

        [Fact]
        public void BehPardakhtSendsTheJsonAmountAndRecordsTheSerial()
        {
            // Return code 100 is read as result 0, with the serial as the transaction number.
            var result = Pay(BankPosType.BehPardakht, 1024, "{\"ReturnCode\":\"100\",\"SerialTransaction\":\"778899\",\"ReasonCode\":\"00\"}", out var request, lines: false);
            Assert.Equal("{\"ServiceCode\" :\"1\",\"Amount\":\"15000\"}", request);
            Assert.Equal((42, 0, "778899"), (result.OrderId, result.Result, result.TransactionNumber));
        }

        [Fact]
        public void BehPardakhtLowBalanceIsRefusedWithItsReason()
        {
            // Return code 109 is refused as -1, with the message chosen by the reason code.
            var result = Pay(BankPosType.BehPardakht, 1024, "{\"ReturnCode\":\"109\",\"SerialTransaction\":\"\",\"ReasonCode\":\"51\"}", out _, lines: false);
            Assert.Equal((-1, "موجودی حساب کافي نیست"), (result.Result, result.Message));
        }

        [Fact]
        public void BehPardakhtWithoutATerminalIsAFailedPayment()
        {
            // With nothing listening on port 1024, the payment fails as -1 with order id 0 and an
            // empty transaction number, rather than throwing.
            var result = BankPosServiceNew.GetInstance().DoPayment(BankPosType.BehPardakht, 1, 42, 15000, "127.0.0.1");
            Assert.Equal((0, -1, ""), (result.OrderId, result.Result, result.TransactionNumber));
        }

        [Fact]
        public void AsanPardakhtSale()
        {
            // Reply fields are split by ';': code, message (empty here), then the transaction
            // number.
            var result = Pay(BankPosType.AsanPardakht, 17000, "0;;123456789012", out var request);
            Assert.StartsWith("SALE;15000;;42;", request);
            Assert.Equal((42, 0, "123456789012"), (result.OrderId, result.Result, result.TransactionNumber));
        }

        /// <summary>
        /// Each field is prefixed by its length in two digits, so "000042" becomes "06000042". The
        /// response code is the sixth field.
        /// </summary>
        static string Pna(string responseCode) =>
            "@@PNA@@" + string.Concat(new[] { "12345678", "000042", "000000000011", "02", "1", responseCode, "603799******1234", "10:20" }.Select(f => f.Length.ToString("00") + f));

        [Theory]
        [InlineData("00", 0, "000000000011", "تراکنش با موفقیت انجام شد")]
        [InlineData("55", -1, "", "رمز نامعتبر")]
        public void EghtesadNovinReadsTheResponseCodeOfThePnaReply(string code, int expected, string rrn, string message)
        {
            // Only code 00 succeeds and takes the third field as the transaction number. Any other
            // code gets -1, an empty number and its own message.
            var result = Pay(BankPosType.EghtesadNovin, 1362, Pna(code), out var request, lines: false);
            Assert.StartsWith("@@PNA@@", request);
            Assert.Equal((expected, rrn, message), (result.Result, result.TransactionNumber, result.Message));
        }

        [Theory]
        [InlineData("00;RN =123456789012", 0, "123456789012")]
        [InlineData("51", -1, "")]
        public void ParsianReadsTheCodeAndReferenceNumber(string reply, int expected, string rrn)
        {
            // The reference number is taken after "RN =" in the second field. A reply holding only
            // a code fails with an empty number.
            var result = Pay(BankPosType.Parsian, 1362, reply, out var request);
            Assert.Equal("SALE;15000", request);
            Assert.Equal((42, expected, rrn), (result.OrderId, result.Result, result.TransactionNumber));
        }

        [Theory]
        [InlineData("123456789012", 0)]
        [InlineData("000000000000", -1)]
        public void IranKishTakesItsTerminalFromTheExtraCodesAndRefusesAZeroRrn(string rrn, int expected)
        {
            // The serial, acceptor and terminal ids come from the extra codes, and their port
            // matches the one the terminal listens on. An all-zero RRN is refused even with
            // response 00.
            var result = Pay(BankPosType.IranKish, 15020, $"<Sale><RespCode>00</RespCode><RRN>{rrn}</RRN></Sale>", out var request, "sr:S1-ac:A2-tr:T3-po:15020");
            Assert.Equal("<Sale><SerialNo>S1</SerialNo><AcceptorId>A2</AcceptorId><TerminalId>T3</TerminalId><Amount>15000</Amount></Sale>", request);
            Assert.Equal(expected, result.Result);
        }

        [Fact]
        public void SamanOverLanRecordsTheTraceNumber()
        {
            // No port is given, so the terminal picks one, and it reaches the service as host:port
            // in the address.
            var terminal = Terminal.Tcp(s => { new StreamReader(s).ReadLine(); var b = Encoding.UTF8.GetBytes("00;ok;445566\n"); s.Write(b, 0, b.Length); });
            var result = BankPosServiceNew.GetInstance().DoPayment(BankPosType.SamanLan, 1, 42, 15000, "127.0.0.1:" + terminal.Port, null);
            terminal.Done.Wait();
            Assert.Equal((42, 0, "445566"), (result.OrderId, result.Result, result.TransactionNumber));
        }

        [Fact]
        public void UnknownTypeIsRefusedWithoutATerminal()
        {
            // An undefined type gets -1 and a fixed message without any connection attempt.
            var result = BankPosServiceNew.GetInstance().DoPayment((BankPosType)99, 1, 42, 15000, "127.0.0.1", null);
            Assert.Equal((-1, "Unhandled Exception when looking for Pos."), (result.Result, result.Message));
        }
    }
}
