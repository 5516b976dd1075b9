using System;
using System.Text;
using System.Threading;
using PCPOSdll_lan;
using Xunit;

namespace Devices.Tests
{
    /// <summary>PCPOSdll_lan: "RQ" tag/length/value request on port 8080 and the tagged reply.</summary>
    public class PcPosLanTests
    {
        /// <summary>
        /// The terminal listens on 8080 because RequestPayment is given only a host and an amount.
        /// </summary>
        static response Pay(string reply)
        {
            string request = null;
            var terminal = Terminal.Tcp(s =>
            {
                request = Encoding.ASCII.GetString(Terminal.ReadAvailable(s));
                var bytes = Encoding.ASCII.GetBytes(reply);
                s.Write(bytes, 0, bytes.Length);
            }, 8080);
            try
            {
                return (response)PosPaymentClient.RequestPayment("127.0.0.1", 15000);
            }
            finally
            {
                terminal.Done.Wait();
                // 035 is the length of everything after it. PR006+6 is 11, AM005+5 is 10, CU003+3
                // is 8 and PD001+1 is 6, which makes 35.
                Assert.Equal("RQ035PR006000000AM00515000CU003364PD0011", request);
            }
        }

        /// <summary>
        /// The 4-digit prefix counts itself. The body is 5+2+5+12+10 = 34 characters, so the prefix
        /// is "0038".
        /// </summary>
        static string Reply(string status)
        {
            var body = "RS002" + status + "RN012123456789012AM00515000";
            return (body.Length + 4).ToString("0000") + body;
        }

        [Fact]
        public void ApprovedPayment()
        {
            var result = Pay(Reply("00"));
            Assert.Equal("00", result.ResponseStatus);
            Assert.Equal("123456789012", result.ReceiptNumber);
        }

        [Fact]
        public void DeclinedPayment() => Assert.Equal("51", Pay(Reply("51")).ResponseStatus);

        /// <summary>
        /// The frame declares 40 bytes but sends 10, and RS claims 99 characters of value but holds
        /// only one.
        /// </summary>
        [Fact]
        public void MalformedReplyThrows() => Assert.Throws<FormatException>(() => Pay("0040RS0990"));

        [Fact]
        public void ReplySplitAcrossTwoSegmentsIsRead()
        {
            var reply = Encoding.ASCII.GetBytes(Reply("00"));
            var terminal = Terminal.Tcp(s =>
            {
                Terminal.ReadAvailable(s);
                // Ten bytes, a pause, then the rest. The client has to keep reading until it has
                // the declared length.
                s.Write(reply, 0, 10);
                Thread.Sleep(300);
                s.Write(reply, 10, reply.Length - 10);
            }, 8080);
            var result = (response)PosPaymentClient.RequestPayment("127.0.0.1", 15000);
            terminal.Done.Wait();
            Assert.Equal("123456789012", result.ReceiptNumber);
        }
    }
}
