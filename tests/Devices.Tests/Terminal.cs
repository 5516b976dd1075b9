using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace Devices.Tests
{
    /// <summary>
    /// Stand-in terminal: a localhost TCP listener whose side of the exchange the test drives.
    /// </summary>
    static class Terminal
    {
        /// <summary>Listens on a free localhost port (or the given one) and runs serve on the first connection.</summary>
        public static (int Port, Task Done) Tcp(Action<NetworkStream> serve, int port = 0)
        {
            var listener = new TcpListener(IPAddress.Loopback, port);
            // A fixed port (PCPOSdll_lan's 8080) may be held a moment by another test run on this machine.
            for (int i = 0; ; i++)
                try { listener.Start(); break; }
                catch (SocketException) when (port != 0 && i < 100) { Thread.Sleep(200); }
            var done = Task.Run(() =>
            {
                try
                {
                    using (var client = listener.AcceptTcpClient())
                    {
                        client.ReceiveTimeout = 30000;
                        serve(client.GetStream());
                    }
                }
                finally { listener.Stop(); }
            });
            return (((IPEndPoint)listener.LocalEndpoint).Port, done);
        }

        public static byte[] Read(Stream s, int count)
        {
            var buf = new byte[count];
            for (int n = 0; n < count;) n += s.Read(buf, n, count - n);
            return buf;
        }

        public static byte[] ReadAvailable(Stream s)
        {
            var buf = new byte[4096];
            Array.Resize(ref buf, s.Read(buf, 0, buf.Length));
            return buf;
        }
    }
}
