using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace Devices.Tests
{
    /// <summary>
    /// Stand-in terminals: a localhost TCP listener, and a pseudo-terminal pair made by socat whose
    /// far end the test drives.
    /// </summary>
    static class Terminal
    {
        /// <summary>Listens on a free localhost port (or the given one) and runs serve on the first connection.</summary>
        public static (int Port, Task Done) Tcp(Action<NetworkStream> serve, int port = 0)
        {
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            var done = Task.Run(() =>
            {
                try
                {
                    using (var client = listener.AcceptTcpClient())
                    {
                        client.ReceiveTimeout = 10000;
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

    /// <summary>A socat pseudo-terminal pair: Device is the path the code opens, Far is the terminal's end.</summary>
    sealed class SerialPair : IDisposable
    {
        readonly Process _socat;
        public readonly string Device, FarPath;
        public readonly SerialPort Far;

        public SerialPair(string deviceName = "pos")
        {
            var dir = Path.Combine(Path.GetTempPath(), "devtests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Device = Path.Combine(dir, deviceName);
            FarPath = Path.Combine(dir, "far");
            _socat = Process.Start(new ProcessStartInfo("socat", $"pty,raw,echo=0,link={Device} pty,raw,echo=0,link={FarPath}") { UseShellExecute = false });
            for (int i = 0; i < 100 && !(File.Exists(Device) && File.Exists(FarPath)); i++) Thread.Sleep(50);
            Far = new SerialPort(FarPath, 9600) { ReadTimeout = 10000 };
            Far.Open();
        }

        public byte[] ReadFar(int count) => Terminal.Read(Far.BaseStream, count);

        public void Dispose()
        {
            Far.Close();
            _socat.Kill();
        }
    }
}
