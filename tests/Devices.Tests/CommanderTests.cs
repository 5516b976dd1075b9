using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using CallerId.Tests;
using Commander;
using Commander.Bean;
using TosanProtocol.Classes;
using TosanProtocol.Enums;
using TosanProtocol.Utility;
using Xunit;

namespace Devices.Tests
{
    /// <summary>Commander (Keshavarzi): TLV frames of the Tosan protocol stand-in over a serial line.</summary>
    public class CommanderTests
    {
        /// <summary>
        /// Runs a purchase over a pseudo-terminal while a background task plays the terminal side
        /// with the given reply.
        /// </summary>
        static ResponseBean Purchase(Func<TLVManager, byte[]> reply)
        {
            using (var line = new PseudoTerminal())
            {
                // Init must succeed before the task opens the host side of the line.
                Assert.True(POSManager.Instance.Init(line.Device, "2400", 2));
                var terminal = Task.Run(() =>
                {
                    using (var host = new FileStream(line.Host, FileMode.Open, FileAccess.ReadWrite))
                    {
                        // A five-byte header; bytes 3 and 4 hold the remaining length big-endian.
                        // For example, 0x01, 0x2C gives 300.
                        var head = Terminal.Read(host, 5);
                        var request = new TLVManager();
                        request.Parse(head.Concat(Terminal.Read(host, (head[3] << 8) | head[4])).ToArray());
                        var answer = reply(request);
                        host.Write(answer, 0, answer.Length);
                    }
                });
                var result = POSManager.Instance.PurchaseByInvoiceNumber("15000", "", "42", CodePages.Codepage1256, PrintTypes.NoPrint, false);
                // Wait rethrows any failure inside the terminal task, so errors on that side fail
                // the test.
                terminal.Wait();
                return result;
            }
        }

        /// <summary>The terminal's reply: the receive header and the TLVs of the request's amount.</summary>
        static byte[] Answer(TLVManager request, byte actionCode, byte reasonCode)
        {
            var reply = new TLVManager();
            // Echoing the request's amount is what makes the result report 15000.
            reply.ADD(TagUtility.Amount, request.GetTLVs(TagUtility.Amount)[0].V.Data);
            reply.ADD(TagUtility.ResponseCode, new[] { actionCode, reasonCode });
            reply.ADD(TagUtility.InvoiceNumber, "123456789012");
            var frame = reply.Serialize();
            // The first three bytes are replaced with the receive header, whatever Serialize put
            // there.
            Array.Copy(TLVUtility.DataHeader_Receive, frame, 3);
            return frame;
        }

        [Fact]
        public void ApprovedPurchase()
        {
            var result = Purchase(request => Answer(request, 0x01, 0x00));
            Assert.True(result.Success);
            Assert.Equal("15000", result.TransactionInfo.Amount);
            // Response bytes come back as two hex digits, so 0x01 becomes "01".
            Assert.Equal(("01", "00", "123456789012"), (result.TransactionInfo.ActionCode, result.TransactionInfo.ReasonCode, result.TransactionInfo.RRN));
        }

        [Fact]
        public void DeclinedPurchaseCarriesTheReason() => Assert.Equal("33", Purchase(request => Answer(request, 0x02, 0x33)).TransactionInfo.ReasonCode);

        [Fact]
        public void MalformedReplyIsNoSuccess()
        {
            // The receive header followed by bytes that form no valid reply must give no success
            // and no transaction info.
            var result = Purchase(request => TLVUtility.DataHeader_Receive.Concat(new byte[] { 0, 9, 1, 2 }).ToArray());
            Assert.False(result.Success);
            Assert.Null(result.TransactionInfo);
        }
    }
}
