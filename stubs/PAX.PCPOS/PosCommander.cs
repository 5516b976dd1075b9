// Stand-in for the PAX PC-POS SDK (PAX.PCPOS) that 060's CityBankPosService calls; the terminal is
// not rebuilt. Init checks that the terminal answers on TCP port 8888 of the given address; a
// purchase sends the text line "PURCHASE;amount" and reads "errorCode;rrn" back (error code 0 is
// an approved sale). A failed exchange gives error code -1.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace PAX.PCPOS
{
    public class TransactionInfo
    {
        public string RRN { get; set; }
    }

    public class Response
    {
        public bool Success { get; set; }
        public int ErrorCode { get; set; }
        public TransactionInfo TransactionInfo { get; set; } = new TransactionInfo();
    }

    public class PosCommander
    {
        public const int Port = 8888;

        private IPAddress _address;
        private int _timeoutSeconds;

        public static PosCommander Instance { get; } = new PosCommander();

        public bool Init(IPAddress address, int timeoutSeconds)
        {
            try
            {
                using (var client = new TcpClient())
                    client.Connect(address, Port);
                _address = address;
                _timeoutSeconds = timeoutSeconds;
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        public Response Purchase(string cardNumber, string amount, bool print, string payId, string billId, string description)
        {
            try
            {
                using (var client = new TcpClient())
                {
                    client.Connect(_address, Port);
                    client.ReceiveTimeout = _timeoutSeconds * 1000;
                    var reader = new StreamReader(client.GetStream());
                    var writer = new StreamWriter(client.GetStream()) { AutoFlush = true };
                    writer.WriteLine("PURCHASE;" + amount);
                    var fields = (reader.ReadLine() ?? "").Split(';');
                    int code = int.Parse(fields[0]);
                    return new Response { Success = code == 0, ErrorCode = code, TransactionInfo = new TransactionInfo { RRN = fields.Length > 1 ? fields[1] : "" } };
                }
            }
            catch (Exception)
            {
                return new Response { Success = false, ErrorCode = -1 };
            }
        }
    }
}
