// Stand-in for the Parsian PC-POS SDK (Intek.PcPosLibrary) that 060's ParsianService calls; the
// terminal is not rebuilt. send_transaction sends the text line "SALE;amount" over TCP or a serial
// port and raises GetResponse with the reply line, fields separated by ';' (first the response
// code, then e.g. "RN =123456789012"). A failed exchange is reported as the reply "99;message".
using System;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;
using System.Threading;

namespace Intek.PcPosLibrary
{
    public delegate void GetResponseEventHandler(string raw_response);

    public class PCPOS
    {
        public enum cnType { pcSerial, pcTCP }

        public cnType ConnectionType { get; set; }
        public string Amount { get; set; }
        public string ComPort { get; set; }
        public string Ip { get; set; }
        public int Port { get; set; }
        public PcPosResponse Response { get; } = new PcPosResponse();

        public event GetResponseEventHandler GetResponse;

        public void send_transaction()
        {
            new Thread(() =>
            {
                string raw;
                try
                {
                    raw = ConnectionType == cnType.pcTCP ? ExchangeTcp("SALE;" + Amount) : ExchangeSerial("SALE;" + Amount);
                }
                catch (Exception ex)
                {
                    raw = "99;" + ex.Message;
                }
                GetResponse?.Invoke(raw);
            }) { IsBackground = true }.Start();
        }

        private string ExchangeTcp(string request)
        {
            using (var client = new TcpClient(Ip, Port))
            using (var reader = new StreamReader(client.GetStream()))
            using (var writer = new StreamWriter(client.GetStream()) { AutoFlush = true })
            {
                client.ReceiveTimeout = 25000;
                writer.WriteLine(request);
                return reader.ReadLine() ?? "";
            }
        }

        private string ExchangeSerial(string request)
        {
            using (var port = new SerialPort(ComPort, 115200) { ReadTimeout = 25000, NewLine = "\n" })
            {
                port.Open();
                port.WriteLine(request);
                return port.ReadLine().TrimEnd('\r');
            }
        }
    }

    public class PcPosResponse
    {
        /// <summary>One field of the raw reply a line.</summary>
        public string GetParsedResp(string raw_response)
        {
            return raw_response.Replace(";", "\r\n");
        }
    }
}
