// Stand-in for the Iran Kish PC-POS SDK (Kiccc.Ing.PcPos.Tcp / .Core) that 060's IranKishService
// calls; the terminal is not rebuilt. Sale sends one XML line
// <Sale><SerialNo/><AcceptorId/><TerminalId/><Amount/></Sale> to the terminal and returns the XML
// line the terminal answers (with <RespCode> and <RRN>). Socket errors reach the caller.
using System.IO;
using System.Net.Sockets;

namespace Kiccc.Ing.PcPos.Core
{
    public interface IntractingCore
    {
        string Sale(string amount);
    }
}

namespace Kiccc.Ing.PcPos.Tcp
{
    public class TcpIngenico : Kiccc.Ing.PcPos.Core.IntractingCore
    {
        private string _serialNo, _acceptorId, _terminalId, _ip;
        private int _port, _timeoutSeconds;

        public void InitiateService(string serialNo, string acceptorId, string terminalId, string ip, int port, int timeoutSeconds)
        {
            _serialNo = serialNo;
            _acceptorId = acceptorId;
            _terminalId = terminalId;
            _ip = ip;
            _port = port;
            _timeoutSeconds = timeoutSeconds;
        }

        public string Sale(string amount)
        {
            using (var client = new TcpClient(_ip, _port))
            using (var reader = new StreamReader(client.GetStream()))
            using (var writer = new StreamWriter(client.GetStream()) { AutoFlush = true })
            {
                client.ReceiveTimeout = _timeoutSeconds * 1000;
                writer.WriteLine($"<Sale><SerialNo>{_serialNo}</SerialNo><AcceptorId>{_acceptorId}</AcceptorId><TerminalId>{_terminalId}</TerminalId><Amount>{amount}</Amount></Sale>");
                return reader.ReadLine();
            }
        }
    }
}
