using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using PcPosDll;
using Xunit;

namespace Devices.Tests
{
    /// <summary>PcPosDll (Melli): STX/length/version/type frames with LRC, acknowledged each way, over LAN.</summary>
    public class PcPosDllTests
    {
        static readonly PcPosMessage Frames = new PcPosMessage();

        static byte[] Frame(PacketType type, string data) => Frames.CreatePcPosFrame(Encoding.ASCII.GetBytes(data), type, "", "000");

        static string Reply(string responseCode)
        {
            var widths = new[] { 1, 4, 13, 17, 7, 7, 6, 8, 13, 7, 9, 16, 30 };
            var values = new[] { "R", "\x02" + responseCode, "\x0215000", "\x02" + "6037991234561234", "\x02" + "000000", "\x02" + "000042", "030612", "10:20:30", "\x02" + "123456789012", "\x02" + "654321", "\x02" + "12345678", "\x02" + "MERCHANT", "" };
            return string.Concat(values.Select((v, i) => v.PadRight(widths[i], '\0')));
        }

        static PosResult Sale(params byte[][] replies)
        {
            byte[] request = null;
            var terminal = Terminal.Tcp(s =>
            {
                Terminal.ReadAvailable(s);                       // Inm
                Write(s, Frame(PacketType.Ack, ""));
                request = Terminal.ReadAvailable(s);             // sale request
                Write(s, Frame(PacketType.Ack, ""));
                foreach (var reply in replies)
                {
                    Thread.Sleep(300);                           // the card holder; keeps the reply apart from the ack
                    Write(s, reply);
                    Assert.Equal(reply == replies.Last() ? (byte)PacketType.Ack : (byte)PacketType.Nack, Terminal.ReadAvailable(s)[7]);
                }
            });
            var pos = new PcPosBusiness { PcPosIp = "127.0.0.1", PcPosPort = terminal.Port, PcPosMode = PcPosConnectionType.Lan, Pc2PosAmount = "15000", PcPosRetryTimeOut = new[] { 5000 } };
            var result = pos.SyncSaleTransaction();
            terminal.Done.Wait();
            Assert.Contains("0200000000" + "15000", Encoding.ASCII.GetString(request));
            return result;
        }

        static void Write(Stream s, byte[] b) => s.Write(b, 0, b.Length);

        [Fact]
        public void ApprovedSale()
        {
            var result = Sale(Frame(PacketType.Response, Reply("00")));
            Assert.Equal("00", result.ResponseCode);
            Assert.Equal("123456789012", result.Rrn);
            Assert.Equal("603799******1234", result.CardNo);
        }

        [Fact]
        public void DeclinedSale() => Assert.Equal("51", Sale(Frame(PacketType.Response, Reply("51"))).ResponseCode);

        [Fact]
        public void MalformedReplyGivesNoResult() => Assert.Null(Sale(Frame(PacketType.Response, "XX")));

        [Fact]
        public void CardInfoReadDuringBillPaymentLeavesItsResult()
        {
            var requested = new ManualResetEventSlim();
            var reply = new ManualResetEventSlim();
            var terminal = Terminal.Tcp(s =>
            {
                Terminal.ReadAvailable(s);                       // Inm
                Write(s, Frame(PacketType.Ack, ""));
                Terminal.ReadAvailable(s);                       // bill payment request
                Write(s, Frame(PacketType.Ack, ""));
                requested.Set();
                reply.Wait(10000);
                Write(s, Frame(PacketType.Response, Reply("00")));
                Terminal.ReadAvailable(s);                       // ack
            });
            var pos = new PcPosBusiness { PcPosIp = "127.0.0.1", PcPosPort = terminal.Port, PcPosMode = PcPosConnectionType.Lan, Pc2PosAmount = "15000", PcPosRetryTimeOut = new[] { 5000 }, PcPosResponseTimeout = new[] { 20000 } };
            PosResult paid = null;
            pos.OnBillPaymentResult += (o, e) => paid = e;
            var payment = pos.AsyncBillPaymentTransaction();
            Assert.True(requested.Wait(10000));
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            pos.PcPosPort = ((IPEndPoint)free.LocalEndpoint).Port;   // a second connection finds no terminal
            free.Stop();
            var syncRead = pos.SyncCardInfo();
            pos.AsyncCardInfo().Wait();
            reply.Set();
            payment.Wait();
            terminal.Done.Wait();
            Assert.Equal("00", paid?.ResponseCode);
            Assert.Equal(6, syncRead.PcPosStatusCode);
        }

        [Fact]
        public void BadLrcIsRefusedWithNack()
        {
            var bad = Frame(PacketType.Response, Reply("00"));
            bad[bad.Length - 1] ^= 0xFF;
            Assert.Equal("00", Sale(bad, Frame(PacketType.Response, Reply("00"))).ResponseCode);
        }
    }
}
