/*
 * Holds the fields parsed out of a POS response, all kept as strings. A property stays null when
 * its tag is absent, and ActionCode and ReasonCode are the first two response-code bytes as
 * two-digit uppercase hex, such as "00" and "0A".
 */
using System.Runtime.InteropServices;

namespace Commander.Bean
{
    [ComVisible(false)]
    public class Transaction
    {
        public string RRN { get; set; }
        public string Amount { get; set; }
        public string TerminalCode { get; set; }
        public string AccountNumber { get; set; }
        public string TransactionSerial { get; set; }
        public string BatchNumber { get; set; }
        public string ReasonCode { get; set; }
        public string ActionCode { get; set; }
        public string PAN { get; set; }
        public string FullName { get; set; }
        public string TransactionType { get; set; }
        public string AdditionalData { get; set; }
        public string OriginalAmount { get; set; }
        public string TransactionDateTime { get; set; }
    }
}
