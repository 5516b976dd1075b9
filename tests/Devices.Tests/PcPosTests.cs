using System.Linq;
using System.Text;
using System.Threading;
using Xunit;

namespace Devices.Tests
{
    /// <summary>PcPos (Eghtesad Novin): the "@@PNA@@" length-prefixed frame over LAN.</summary>
    public class PcPosTests
    {
        /// <summary>
        /// Each field gets a 2-digit length prefix, so "15000" becomes "0515000" and "" becomes
        /// "00". A field longer than 99 characters would break the layout.
        /// </summary>
        static string Frame(params string[] fields) => "@@PNA@@" + string.Concat(fields.Select(f => f.Length.ToString("00") + f));

        [Theory]
        [InlineData("00", 0, true)]
        [InlineData("51", -1, true)]
        [InlineData(null, -1, false)]
        public void SaleSendsTheFrameAndReadsTheReply(string responseCode, int expected, bool valid)
        {
            // A null code stands for a reply that isn't in the framed format at all.
            var reply = responseCode == null ? "ERROR" : Frame("12345678", "000042", "000000000011", "02", "1", responseCode, "603799******1234", "10:20");
            string request = null;
            var terminal = Terminal.Tcp(s =>
            {
                request = Encoding.ASCII.GetString(Terminal.ReadAvailable(s));
                var bytes = Encoding.ASCII.GetBytes(reply);
                s.Write(bytes, 0, bytes.Length);
            });
            // The constructor arguments become the request fields in order. The sixth (0) is sent
            // as "00", while the last two are sent as "0".
            var pos = new PcPos.PcPos(1, "", "15000", "", "", 0, "", "", 0, 0) { IpAddress = "127.0.0.1", Port = terminal.Port, TimeOut = 5 };

            // SendRecv returns 0 for approval and -1 both for a decline and for an unreadable
            // reply. Only RecvPacket.valid tells the last two apart.
            Assert.Equal(expected, pos.SendRecv());
            terminal.Done.Wait();
            Assert.Equal(Frame("1", "", "15000", "", "", "00", "", "", "0", "0"), request);
            Assert.Equal(valid, pos.RecvPacket.valid);
            if (valid)
                Assert.Equal("000000000011", pos.RecvPacket.RRN);
        }

        [Fact]
        public void ReplySplitAcrossTwoSegmentsIsApproved()
        {
            var reply = Encoding.ASCII.GetBytes(Frame("12345678", "000042", "000000000011", "02", "1", "00", "603799******1234", "10:20"));
            var terminal = Terminal.Tcp(s =>
            {
                Terminal.ReadAvailable(s);
                // The marker and first field take 7+10 = 17 bytes, so a cut at 20 falls inside the
                // second field's prefix and value.
                s.Write(reply, 0, 20);
                Thread.Sleep(300);
                s.Write(reply, 20, reply.Length - 20);
            });
            var pos = new PcPos.PcPos(1, "", "15000", "", "", 0, "", "", 0, 0) { IpAddress = "127.0.0.1", Port = terminal.Port, TimeOut = 5 };

            Assert.Equal(0, pos.SendRecv());
            terminal.Done.Wait();
            Assert.Equal("000000000011", pos.RecvPacket.RRN);
        }
    }
}
