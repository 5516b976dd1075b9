using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using MIREREN;
using Xunit;

namespace Devices.Tests
{
    /// <summary>MIREREN (Saderat) over Ethernet: the address and port come from HKCU\PCPOS_Settings (Mono's registry).</summary>
    public class MirerenTests
    {
        [Fact]
        public void ApprovedSaleOverEthernet()
        {
            string request = null;
            var terminal = Terminal.Tcp(s =>
            {
                request = Encoding.ASCII.GetString(Terminal.Read(s, 76));   // no print text: 24 spaces, then the 2-byte length and the MAC
                var reply = "\x01" + "TEJARAT_BANK" + "0200" + "00" + "00" + "00000000" + "000000015000" + "000007"
                    + "6037991234561234   " + "102030" + "13990101" + "123456789012" + "654321" + "\0\0" + "000000000000" + "MACMACMA";
                var frame = Encoding.ASCII.GetBytes(reply.Length.ToString("000") + reply);
                s.Write(frame, 0, frame.Length);
            });
            var settings = new clsCommunication { IPAddress = "127.0.0.1", IPPort = terminal.Port, ConnType = 1, TimeOut = 10 };
            var sale = new clsMessage { request = new clsMessage.request_s { msgTyp = clsMessage.msgType.Sale, bankId = 1, terminalID = "", amount = "15000" } };

            Assert.Equal(0, sale.SendMessage(0));
            Assert.Equal(0, sale.ReceiveMessage(0));
            terminal.Done.Wait();
            Assert.StartsWith("TEJARAT_BANK" + "0200" + "00000000" + "000000015000", request);
            Assert.Equal("00", sale.response.AppResponseCode);
            Assert.Equal("123456789012", sale.response.SystemTraceNumber);
            Assert.Equal("6037991234561234", sale.response.PAN.Trim());
        }

        [Fact]
        public void ReplyInTwoSegmentsIsReadWhole()
        {
            var terminal = Terminal.Tcp(s =>
            {
                Terminal.Read(s, 76);
                var reply = "\x01" + "TEJARAT_BANK" + "0200" + "00" + "00" + "00000000" + "000000015000" + "000007"
                    + "6037991234561234   " + "102030" + "13990101" + "123456789012" + "654321" + "\0\0" + "000000000000" + "MACMACMA";
                var frame = Encoding.ASCII.GetBytes(reply.Length.ToString("000") + reply);
                s.Write(frame, 0, 8);
                Thread.Sleep(300);
                s.Write(frame, 8, frame.Length - 8);
            });
            new clsCommunication { IPAddress = "127.0.0.1", IPPort = terminal.Port, ConnType = 1, TimeOut = 10 };
            var sale = new clsMessage { request = new clsMessage.request_s { msgTyp = clsMessage.msgType.Sale, bankId = 1, terminalID = "", amount = "15000" } };

            Assert.Equal(0, sale.SendMessage(0));
            Assert.Equal(0, sale.ReceiveMessage(0));
            terminal.Done.Wait();
            Assert.Equal("00", sale.response.AppResponseCode);
            Assert.Equal("123456789012", sale.response.SystemTraceNumber);
        }

        [Fact]
        public void UnansweredSaleTimesOut()
        {
            var gaveUp = new ManualResetEventSlim();
            var terminal = Terminal.Tcp(s => { Terminal.Read(s, 76); gaveUp.Wait(20000); });
            new clsCommunication { IPAddress = "127.0.0.1", IPPort = terminal.Port, ConnType = 1, TimeOut = 1 };
            var sale = new clsMessage { request = new clsMessage.request_s { msgTyp = clsMessage.msgType.Sale, bankId = 1, terminalID = "", amount = "15000" } };

            Assert.Equal(0, sale.SendMessage(0));
            var waited = Stopwatch.StartNew();
            Assert.Equal(-1, sale.ReceiveMessage(0));
            Assert.InRange(waited.ElapsedMilliseconds, 500, 5000);   // TimeOut is in seconds
            gaveUp.Set();
            terminal.Done.Wait();
        }

        [Fact]
        public void SpecialPaymentFromClassRequestIsBuiltAsFromStruct()
        {
            var byStruct = new clsMessage { request = new clsMessage.request_s { msgTyp = clsMessage.msgType.SpecialPayment, bankId = 1, terminalID = "", amount = "15000", spServiceID = "123456789", spPaymentID = "1234567890" } };
            var byClass = new clsMessage { crequest = new clsrequests { msgTyp = clsMessage.msgType.SpecialPayment, bankId = 1, terminalID = "", amount = "15000", spServiceID = "123456789", spPaymentID = "1234567890" } };

            Assert.Equal(byStruct.CreateMessageBuf(0), byClass.CreateMessageBuf(1));
        }
    }
}
