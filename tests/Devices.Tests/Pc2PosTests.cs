using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Telbebex.Pc2Pos;
using Telbebex.Pc2Pos.Infrastructure;
using Xunit;

namespace Devices.Tests
{
    /// <summary>Telbebex.Pc2Pos over LAN: the PC listens, the terminal connects, swipes (0x89), gets the amount (0x91), answers (0x92).</summary>
    public class Pc2PosTests
    {
        static byte[] Ascii(string s) => Encoding.ASCII.GetBytes(s);

        [Fact]
        public void ApprovedPaymentCarriesPanAndTerminalId()
        {
            // XOR with 0 leaves the LRC intact.
            var (paid, answer) = Pay(0);
            Assert.Equal(0x06, answer);
            Assert.Equal("00", paid.ResponseCode);
            Assert.True(paid.IsSuccessful);
            Assert.Equal("16037", paid.PaidAmount);
            Assert.Equal("6037991234561234", paid.ReturnPAN);
            Assert.Equal("12345", paid.TerminalID);
        }

        [Fact]
        public void ResultWithABadLrcIsNakedAndGivesNoResult()
        {
            var (paid, answer) = Pay(1);
            Assert.Equal(0x15, answer);
            Assert.Null(paid);
        }

        [Fact]
        public void LoggedPanShowsOnlyItsLastFourDigits() => Assert.Equal("XXXXXXXXXXXX1234", Infrastructure.Utility.GetMasked("6037991234561234"));

        static (PosResultEventArgs, byte) Pay(byte breakLrc)
        {
            // The client keeps its log4net config and authorization id in the working directory.
            var cwd = Directory.GetCurrentDirectory();
            // The working directory is process-wide. A fresh directory per payment is restored in
            // finally, so these tests cannot run alongside others that depend on it.
            Directory.SetCurrentDirectory(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "pc2pos-" + Guid.NewGuid().ToString("N"))).FullName);
            try { return Play(breakLrc); } finally { Directory.SetCurrentDirectory(cwd); }
        }

        // One free port for the class: like the POS, every payment listens where the last one did (the listener is static).
        static readonly IPAddress ip = Dns.Resolve(Dns.GetHostName()).AddressList[0];
        static readonly int port = FreePort();

        static int FreePort()
        {
            var free = new TcpListener(ip, 0);
            free.Start();
            // The port is freed for the client to bind, and another process could take it first.
            try { return ((IPEndPoint)free.LocalEndpoint).Port; } finally { free.Stop(); }
        }

        static (PosResultEventArgs, byte) Play(byte breakLrc)
        {

            var client = new PosClientBase();
            Assert.True(client.Init(AccountType.Single, ClientLanguage.English, port, ip.ToString()));
            var result = new TaskCompletionSource<PosResultEventArgs>();
            client.CardSwiped += (s, e) => client.SendAmount(new List<string> { "16037" }, e.AuthorizationId);
            client.PosResultReceived += (s, e) => result.TrySetResult(e);
            client.ErrorReceived += (s, e) => result.TrySetException(new Exception(e.ErrorCode + " " + e.ErrorDescription));
            // The client must be listening before the terminal connects.
            Assert.True(client.WaitForPos());

            using (var terminal = new TcpClient { ReceiveTimeout = 10000 })
            {
                terminal.Connect(ip, port);
                var stream = terminal.GetStream();
                // A 74-byte swipe frame: the 0x89 command byte, with track text from byte 8.
                var swipe = new byte[74];
                swipe[0] = 0x89;
                Ascii("=6037991234561234").CopyTo(swipe, 8);
                stream.Write(swipe, 0, swipe.Length);
                var answer = Terminal.Read(stream, 1 + 44);              // ACK, then the 0x91 amount frame
                Assert.Equal(0x06, answer[0]);
                Assert.Equal(0x91, answer[4]);
                // Two digits per byte, so 16037 becomes …00 01 60 37.
                Assert.Equal(new byte[] { 0, 0, 0, 0, 0, 1, 0x60, 0x37 }, answer.Skip(9).Take(8));

                // The amount field (8..19) and the PAN field (16..34, quotes dropped) share bytes 16..19.
                var reply = new byte[124];
                reply[0] = 0x02;
                Ascii("000000016037991234561234\"\"\"").CopyTo(reply, 8);
                Ascii("123456" + "00" + "987654321098").CopyTo(reply, 74);  // trace number, response code, serial id
                Ascii("00012345").CopyTo(reply, 113);                       // terminal id
                reply[122] = 0x03;
                // XOR over bytes 38 to 121, stopping before the 0x03 at 122. breakLrc 1 flips the
                // lowest bit.
                reply[123] = (byte)(reply.Skip(38).Take(84).Aggregate((a, b) => (byte)(a ^ b)) ^ breakLrc);
                // The pauses make the ACK and the reply arrive as separate reads.
                Thread.Sleep(300);
                stream.Write(new byte[] { 0x06 }, 0, 1);
                Thread.Sleep(300);
                stream.Write(reply, 0, reply.Length);
                // The client answers 0x06 for a valid result and 0x15 for a bad LRC.
                var ackOrNak = Terminal.Read(stream, 1)[0];
                // A bounded wait, since on a NAK no result event comes.
                result.Task.Wait(2000);
                stream.Write(new byte[] { 0x04 }, 0, 1);                   // EOT: the client closes its listener
                Thread.Sleep(300);
                // A faulted task from the error event also yields null.
                return (result.Task.Status == TaskStatus.RanToCompletion ? result.Task.Result : null, ackOrNak);
            }
        }
    }
}
