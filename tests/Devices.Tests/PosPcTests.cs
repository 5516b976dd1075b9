using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using POS_PC;
using Xunit;

namespace Devices.Tests
{
    /// <summary>POS_PC: length-prefixed TLV frames closed by a CRC-16 (ARC), over TCP (the PC listens, the terminal connects).</summary>
    public class PosPcTests
    {
        /// <summary>CRC-16/ARC: polynomial 0x8005 reflected, initial 0, the check value of "123456789" is 0xBB3D.</summary>
        static ushort Crc16(byte[] data)
        {
            ushort crc = 0;
            foreach (var b in data)
            {
                crc ^= b;
                for (int i = 0; i < 8; i++) crc = (ushort)((crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1);
            }
            return crc;
        }

        static Transaction.return_codes Sale(Func<byte[], byte[]> replyBody, bool breakCrc = false, int split = 0, bool additionalData = false, Func<Transaction, Transaction.return_codes> call = null)
        {
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            Globals.POSPC_CommunicationType = "TCP/IP";
            Globals.POSPC_TCPCOMMU_SocketPortNumebr = port.ToString();
            Globals.POSPC_TCPCOMMU_SocketRecTimeout = 10000;
            var terminal = Task.Run(() =>
            {
                var client = new TcpClient();
                for (int i = 0; !client.Connected && i < 100; i++)
                    try { client.Connect(IPAddress.Loopback, port); } catch (SocketException) { Thread.Sleep(100); }
                using (client)
                {
                    var s = client.GetStream();
                    int length = int.Parse(Encoding.ASCII.GetString(Terminal.Read(s, 4)));
                    var rest = Terminal.Read(s, length - 4);
                    var body = rest.Take(rest.Length - 2).ToArray();
                    Assert.Equal(Crc16(body), BitConverter.ToUInt16(rest, rest.Length - 2));
                    var reply = replyBody(body);
                    reply = reply.Concat(BitConverter.GetBytes((ushort)(Crc16(reply) ^ (breakCrc ? 1 : 0)))).ToArray();
                    var frame = Encoding.ASCII.GetBytes((reply.Length + 4).ToString("0000")).Concat(reply).ToArray();
                    s.Write(frame, 0, split);
                    Thread.Sleep(split == 0 ? 0 : 300);
                    s.Write(frame, split, frame.Length - split);
                    Thread.Sleep(200);
                }
            });
            var pc = new Transaction();
            var result = call != null ? call(pc) : additionalData ? pc.Debits_Goods_And_Service("15000", "", "", "") : pc.Debits_Goods_And_Service("15000", "", "");
            terminal.Wait();
            return result;
        }

        /// <summary>The reply: status (tag C0) and the amount TLV (B0) copied from the request.</summary>
        static Func<byte[], byte[]> Reply(string status) => request =>
        {
            int i = 0;
            while (request[i] != 0xB0) i += 2 + request[i + 1];
            return new byte[] { 0xC0, 2 }.Concat(Encoding.ASCII.GetBytes(status)).Concat(request.Skip(i).Take(2 + request[i + 1])).ToArray();
        };

        [Fact]
        public void ApprovedSale() => Assert.Equal(Transaction.return_codes.RET_OK, Sale(Reply("00")));

        [Fact]
        public void DeclinedSale() => Assert.Equal(Transaction.return_codes.ERR_POS_FAILED_TRANSACTION, Sale(Reply("51")));

        [Fact]
        public void ReplySplitAcrossSegments()
        {
            Assert.Equal(Transaction.return_codes.RET_OK, Sale(Reply("00"), split: 6));
            Assert.Equal(Transaction.return_codes.RET_OK, Sale(Reply("00"), split: 6, additionalData: true));
        }

        [Fact]
        public void PaymentAndRefundRepliesSplitAcrossSegments()
        {
            Assert.Equal(Transaction.return_codes.RET_OK, Sale(Reply("00"), split: 6, call: pc => pc.Payment("15000", "", "1234567890")));
            Assert.Equal(Transaction.return_codes.RET_OK, Sale(Reply("00"), split: 6, call: pc => pc.Refund("15000", "123456789012", "")));
        }

        [Fact]
        public void WrongCrcIsRefused() => Assert.Equal(Transaction.return_codes.ERR_POS_PC_CRCERROR_INVALID_DATA, Sale(Reply("00"), true));
    }
}
