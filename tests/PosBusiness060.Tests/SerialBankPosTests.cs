using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using CallerId.Tests;
using Devices.Tests;
using PcPosDll;
using TosanProtocol.Classes;
using TosanProtocol.Utility;
using Xunit;
using Zennenex.POS.Business.Services;
using Zennenex.POS.Model.Enums;

namespace PosBusiness060.Tests
{
    /// <summary>
    /// BankPosServiceNew.DoPayment for the banks whose terminal speaks a framed protocol (Melli, Keshavarzi), and CityBank's two connections (the check at Init, then the purchase).
    /// </summary>
    public class SerialBankPosTests
    {
        static void Write(Stream s, byte[] b) => s.Write(b, 0, b.Length);

        [Fact]
        public void MelliBankSaleOnPort8888RecordsTheRrn()
        {
            var frames = new PcPosMessage();
            // Frames are built with the same library the service parses them with, with an empty
            // key and "000".
            System.Func<PacketType, string, byte[]> frame = (type, data) => frames.CreatePcPosFrame(Encoding.ASCII.GetBytes(data), type, "", "000");
            // Widths and values pair by index, and each value is padded with NULs to its width.
            // The RRN is the ninth field.
            var widths = new[] { 1, 4, 13, 17, 7, 7, 6, 8, 13, 7, 9, 16, 30 };
            var values = new[] { "R", "\x02" + "00", "\x0215000", "\x02" + "6037991234561234", "\x02" + "000000", "\x02" + "000042", "030612", "10:20:30", "\x02" + "123456789012", "\x02" + "654321", "\x02" + "12345678", "\x02" + "MERCHANT", "" };
            var terminal = Terminal.Tcp(s =>
            {
                // Each of the service's two messages is acked. After a pause comes the response,
                // and the service's ack to it is read so the connection stays open until then.
                Terminal.ReadAvailable(s);
                Write(s, frame(PacketType.Ack, ""));
                Terminal.ReadAvailable(s);
                Write(s, frame(PacketType.Ack, ""));
                Thread.Sleep(300);
                Write(s, frame(PacketType.Response, string.Concat(values.Select((v, i) => v.PadRight(widths[i], '\0')))));
                Terminal.ReadAvailable(s);
            }, 8888);
            var result = BankPosServiceNew.GetInstance().DoPayment(BankPosType.MelliBank, 1, 42, 15000, "127.0.0.1");
            terminal.Done.Wait();
            Assert.Equal((0, "123456789012"), (result.Result, result.TransactionNumber));
        }

        [Fact]
        public void CityBankChecksTheTerminalThenBuys()
        {
            // Port 8888 is also used by the sale test above. Test parallelization is disabled for
            // the assembly, so the two never listen at once.
            var listener = new TcpListener(IPAddress.Loopback, 8888);
            listener.Start();
            var terminal = Task.Run(() =>
            {
                // The first connection is the check made at Init, closed unanswered. Only the
                // second carries the purchase.
                listener.AcceptTcpClient().Close();
                using (var client = listener.AcceptTcpClient())
                {
                    var request = new StreamReader(client.GetStream()).ReadLine();
                    Write(client.GetStream(), Encoding.ASCII.GetBytes("0;123456789012\n"));
                    return request;
                }
            });
            var result = BankPosServiceNew.GetInstance().DoPayment(BankPosType.CityBank, 1, 42, 15000, "127.0.0.1");
            Assert.Equal("PURCHASE;15000", terminal.Result);
            listener.Stop();
            Assert.Equal((42, 0, "123456789012"), (result.OrderId, result.Result, result.TransactionNumber));
        }

        [Fact]
        public void KeshavarziSaleWithActionCode01AndATwelveDigitRrn()
        {
            using (var line = new PseudoTerminal())
            {
                var terminal = Task.Run(() =>
                {
                    using (var host = new FileStream(line.Host, FileMode.Open, FileAccess.ReadWrite))
                    {
                        // The head's last two bytes give the body length, high byte first: 0x01,
                        // 0x2C is 300 bytes.
                        var head = Terminal.Read(host, 5);
                        var request = new TLVManager();
                        request.Parse(head.Concat(Terminal.Read(host, (head[3] << 8) | head[4])).ToArray());
                        var reply = new TLVManager();
                        // The amount is echoed from the request.
                        reply.ADD(TagUtility.Amount, request.GetTLVs(TagUtility.Amount)[0].V.Data);
                        reply.ADD(TagUtility.ResponseCode, new byte[] { 0x01, 0x00 });
                        reply.ADD(TagUtility.InvoiceNumber, "123456789012");
                        var answer = reply.Serialize();
                        // The first three bytes of the reply are replaced with the receive header
                        // that the service reads from a terminal.
                        Array.Copy(TLVUtility.DataHeader_Receive, answer, 3);
                        Write(host, answer);
                    }
                });
                var result = BankPosServiceNew.GetInstance().DoPayment(BankPosType.Keshavarzi, 1, 42, 15000, line.Device);
                terminal.Wait();
                Assert.Equal((0, "123456789012"), (result.Result, result.TransactionNumber));
            }
        }
    }
}
