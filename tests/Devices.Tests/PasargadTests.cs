using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using CallerId.Tests;
using PcPosClassLibrary;
using Xunit;

namespace Devices.Tests
{
    /// <summary>PcPosClassLibrary (Pasargad): 16-byte header with the payload length, FS-separated payload, SHA-1 digest; serial over a pty pair.</summary>
    public class PasargadTests
    {
        /// <summary>
        /// The length goes in the single byte 3, so a payload over 255 bytes cannot be framed.
        /// </summary>
        static byte[] Frame(string payload)
        {
            var body = Encoding.ASCII.GetBytes(payload);
            var packet = new byte[16].Concat(body).ToArray();
            packet[3] = (byte)body.Length;
            packet[4] = 2; packet[5] = 249; packet[6] = 69; packet[7] = 112;
            // The 20-byte SHA-1 of header and payload is appended.
            return packet.Concat(SHA1.Create().ComputeHash(packet)).ToArray();
        }

        /// <summary>Sells 15000 over a pty pair and answers with the framed reply; gives the request sent and the parsed result.</summary>
        static RecievedData Sale(string reply, out string request)
        {
            using (var pty = new PseudoTerminal())
            using (var host = new FileStream(pty.Host, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var answer = new FileStream(pty.Host, FileMode.Open, FileAccess.Write, FileShare.ReadWrite))   // Mono writes back what a read-write stream has buffered
            {
                var pos = new PCPOS(pty.Device);
                RecievedData result = null;
                pos.DataRecieved += (s, e) => result = e.recievedData;

                pos.Sale(15000);
                var header = Terminal.Read(host, 16);
                // Reads the payload plus the 20-byte digest, but decodes only the payload.
                request = Encoding.ASCII.GetString(Terminal.Read(host, header[3] + 20), 0, header[3]);

                var frame = Frame(reply);
                answer.Write(frame, 0, frame.Length);
                answer.Flush();
                // The pause lets the reply land before DataReceived is raised by hand on the
                // library's private port.
                Thread.Sleep(300);
                PseudoTerminal.RaiseDataReceived((SerialPort)typeof(PCPOS).GetField("sp", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pos));
                // Disposed here so the port closes before the pty.
                pos.Dispose();
                return result;
            }
        }

        [Fact]
        public void ApprovedSaleOverSerial()
        {
            string request;
            // 0x1c separates the fields of the reply.
            var result = Sale("1245" + "000" + "\x1c" + "15000\x1c" + "6037991234561234\x1c" + "0042\x1c" + "1399/01/01\x1c" + "123456789012", out request);

            // The request holds the code and the amount, followed by four empty fields.
            Assert.Equal("1245\x1c" + "15000\x1c\x1c\x1c\x1c", request);
            Assert.False(result.HasError, result.ErrorMessage);
            Assert.Equal("123456789012", result.ReferenceNumber);
            Assert.Equal("000", result.TransactionStatus);
        }

        [Fact]
        public void ReplyEndingAfterTheDateIsParsed()
        {
            string request;
            // Nothing follows the date; parsing must not need a further field.
            var result = Sale("1245" + "000" + "\x1c" + "15000\x1c" + "6037991234561234\x1c" + "0042\x1c" + "1399/01/01", out request);

            Assert.False(result.HasError, result.ErrorMessage);
            Assert.Equal("000", result.TransactionStatus);
            Assert.Equal("1399/01/01", result.Date);
        }
    }
}
