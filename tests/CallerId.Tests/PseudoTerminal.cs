using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Text;
using System.Threading;

namespace CallerId.Tests
{
    /// <summary>
    /// A socat pseudo-terminal pair: the controller opens Device as its serial port, the test writes
    /// the caller-id device's frames into Host.
    /// </summary>
    sealed class PseudoTerminal : IDisposable
    {
        private readonly Process _socat;
        public readonly string Device;
        public readonly string Host;

        public PseudoTerminal()
        {
            var dir = Path.Combine(Path.GetTempPath(), "callerid-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Device = Path.Combine(dir, "device");
            Host = Path.Combine(dir, "host");
            _socat = Process.Start(new ProcessStartInfo("socat", $"pty,raw,echo=0,link={Device} pty,raw,echo=0,link={Host}") { UseShellExecute = false });
            for (var i = 0; i < 50 && !(File.Exists(Device) && File.Exists(Host)); i++)
                Thread.Sleep(100);
        }

        public void Write(string frame)
        {
            using (var host = new FileStream(Host, FileMode.Open, FileAccess.Write))
            {
                var bytes = Encoding.ASCII.GetBytes(frame);
                host.Write(bytes, 0, bytes.Length);
            }
            Thread.Sleep(200);
        }

        /// <summary>
        /// Mono's SerialPort never raises DataReceived, so the test raises it as the port's event
        /// thread does on Windows once bytes are waiting.
        /// </summary>
        public static void RaiseDataReceived(SerialPort port)
        {
            var args = Activator.CreateInstance(typeof(SerialDataReceivedEventArgs), BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { SerialData.Chars }, null);
            typeof(SerialPort).GetMethod("OnDataReceived", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(SerialDataReceivedEventArgs) }, null)
                .Invoke(port, new[] { args });
        }

        public void Dispose()
        {
            _socat.Kill();
            _socat.WaitForExit();
        }
    }
}
