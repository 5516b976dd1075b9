// Stand-in for the Asan Pardakht PC-POS SDK (PosInterface.dll) that 060's AsanPardakhtPosService
// calls; the terminal is not rebuilt. The stand-in sends one text line
// "SALE;amount;payId;invoice;yyyyMMddHHmmss" to the terminal's address and reads one line
// "errorCode;errorMessage;rrn" back.
using System;
using System.IO;
using System.Net.Sockets;

namespace PosInterface
{
    public class PaymentResult
    {
        public int ErrorCode { get; set; }
        public string ErrorMsg { get; set; }
        public string RRN { get; set; }
    }

    public class PCPos
    {
        private string _ip;
        private int _port;

        public void InitLAN(string ip, int port)
        {
            _ip = ip;
            _port = port;
        }

        /// <summary>A terminal that cannot be reached gives ErrorCode -1 and the socket's message.</summary>
        public PaymentResult DoSyncPayment(string amount, string payId, string invoiceNumber, DateTime date)
        {
            try
            {
                using (var client = new TcpClient(_ip, _port))
                using (var reader = new StreamReader(client.GetStream()))
                using (var writer = new StreamWriter(client.GetStream()) { AutoFlush = true })
                {
                    client.ReceiveTimeout = 120000;
                    writer.WriteLine(string.Join(";", "SALE", amount, payId, invoiceNumber, date.ToString("yyyyMMddHHmmss")));
                    var fields = (reader.ReadLine() ?? "").Split(';');
                    return new PaymentResult
                    {
                        ErrorCode = int.Parse(fields[0]),
                        ErrorMsg = fields.Length > 1 ? fields[1] : "",
                        RRN = fields.Length > 2 ? fields[2] : ""
                    };
                }
            }
            catch (Exception ex)
            {
                return new PaymentResult { ErrorCode = -1, ErrorMsg = ex.Message, RRN = "" };
            }
        }
    }
}
