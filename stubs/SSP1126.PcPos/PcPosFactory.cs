// Stand-in for the Saman PC-POS SDK (SSP1126.PcPos) that 060's SamanService and SamanService_Lan
// call; the terminal is not rebuilt. A purchase sends the text line "PURCHASE;amount;payId;qrCode"
// over the serial port (SetCom) or TCP (SetLan, "host" or "host:port", port 8888 by default) and
// reads "responseCode;description;traceNumber" back. A failed exchange gives response code "-1".
using System;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;
using SSP1126.PcPos.BaseClasses;
using SSP1126.PcPos.Infrastructure;

namespace SSP1126.PcPos.Infrastructure
{
    public enum ResponseLanguage { Persian, English }

    public enum AsyncType { Sync, Async }

    public enum TransactionType { Buy, QR }

    public enum AccountType { ChequeAccount }
}

namespace SSP1126.PcPos.BaseClasses
{
    public class PosResult
    {
        public string ResponseCode { get; set; }
        public string ResponseDescription { get; set; }
        public string TraceNumber { get; set; }
    }
}

namespace SSP1126.PcPos
{
    public class PcPosFactory
    {
        private string _comPort, _lanAddress;
        private int _timeoutSeconds = 30;
        private TransactionType _transactionType = TransactionType.Buy;

        public void SetCom(string portName) { _comPort = portName; _lanAddress = null; }

        public void SetLan(string address) { _lanAddress = address; _comPort = null; }

        /// <summary>
        /// Language and async type are ignored; only the timeout is kept.
        /// </summary>
        public void Initialization(ResponseLanguage language, int timeoutSeconds, AsyncType asyncType)
        {
            _timeoutSeconds = timeoutSeconds;
        }

        /// <summary>
        /// Always Buy in this stub; nothing here changes the type.
        /// </summary>
        public TransactionType GetTransactionType() => _transactionType;

        /// <summary>
        /// Only amount, pay id and QR code are sent; the other arguments are ignored.
        /// </summary>
        public PosResult PcStarterPurchase(string amount, string payId, string printXml, string billId, string account, string qrCode, string identity, int sequence, string cardHash, long saleId)
        {
            return Exchange(string.Join(";", "PURCHASE", amount, payId, qrCode ?? ""));
        }

        public PosResult PcStarterPurchase_QR(string amount, string payId, string printXml, string billId, string qrCode, string account, string identity)
        {
            return Exchange(string.Join(";", "PURCHASE", amount, payId, qrCode ?? ""));
        }

        private PosResult Exchange(string request)
        {
            try
            {
                string reply;
                if (_lanAddress != null)
                {
                    var parts = _lanAddress.Split(':');
                    using (var client = new TcpClient(parts[0], parts.Length > 1 ? int.Parse(parts[1]) : 8888))
                    using (var reader = new StreamReader(client.GetStream()))
                    using (var writer = new StreamWriter(client.GetStream()) { AutoFlush = true })
                    {
                        client.ReceiveTimeout = _timeoutSeconds * 1000;
                        writer.WriteLine(request);
                        reply = reader.ReadLine() ?? "";
                    }
                }
                else
                {
                    using (var port = new SerialPort(_comPort, 115200) { ReadTimeout = _timeoutSeconds * 1000, NewLine = "\n" })
                    {
                        port.Open();
                        port.WriteLine(request);
                        reply = port.ReadLine().TrimEnd('\r');
                    }
                }
                var fields = reply.Split(';');
                return new PosResult
                {
                    ResponseCode = fields[0],
                    ResponseDescription = fields.Length > 1 ? fields[1] : "",
                    TraceNumber = fields.Length > 2 ? fields[2] : ""
                };
            }
            catch (Exception ex)
            {
                return new PosResult { ResponseCode = "-1", ResponseDescription = ex.Message, TraceNumber = "" };
            }
        }
    }
}
