/*
 * Exposes the POS operations to COM clients by forwarding each call to the shared POSManager
 * singleton. Init must be called first, because it creates the serial channel the later calls use;
 * without it they report ConnectionError. Each purchase or start call converts the integer code
 * page and print type to their enums and runs the exchange synchronously. It then returns the
 * ResponseBean as a JSON string, so a COM caller reads Success, ErrorCode, AdditionalData and
 * TransactionInfo as JSON members.
 */
using System;
using System.Runtime.InteropServices;
using System.IO.Ports;
using System.Web.Script.Serialization;
using Commander.Bean;
using Commander.Enumes;
using Commander;
using TosanProtocol;
using TosanProtocol.Enums;

namespace Commander.COM
{
    /// <summary>
    /// The fixed GUIDs on this interface and the class are the COM identities that registered
    /// clients bind to, so changing them breaks that binding.
    /// </summary>
    [Guid("3B0F2EA8-C3FC-43F4-8436-700B2A2C2DEA")]
    public interface ICOMAdapter
    {
        bool Init(string Com, string baudRate, int timeOut);

        string Purchase(string Amount, string AdditionalData, int CodePage = 1, int PrintType = 0, bool FixFarsiString = false);

        string PurchaseByInvoiceNumber(string Amount, string AdditionalData, string invoiceNumber, int CodePage = 1, int PrintType = 0, bool FixFarsiString = false);

        string Start();
    }
    [Guid("3B0F2EA8-C3FC-43F4-8436-700B2A2C2DEB")]
    [ComVisible(true)]
    public class COMAdapter :MarshalByRefObject, ICOMAdapter
    {
        [ComVisible(true)]
        public bool Init(String Com, String baudRate, int timeOut)
        {
            return POSManager.Instance.Init(Com, baudRate, timeOut);
        }

        [ComVisible(true)]
        public String Purchase(String Amount, String AdditionalData, int CodePage = 1, int PrintType = 0, bool FixFarsiString = false)
        {
            // Casting an int to an enum accepts any value, so an out-of-range code page or print
            // type is passed on unchanged and later sent as its raw byte.
            ResponseBean response = POSManager.Instance.Purchase(Amount, AdditionalData, (CodePages)CodePage, (PrintTypes)PrintType, FixFarsiString);
            // JavaScriptSerializer writes the public fields and properties, so a failed exchange
            // yields TransactionInfo as null next to the negative ErrorCode.
            return (new JavaScriptSerializer()).Serialize(response);
        }
        [ComVisible(true)]
        public String PurchaseByInvoiceNumber(String Amount, String AdditionalData, string invoiceNumber, int CodePage = 1, int PrintType = 0, bool FixFarsiString = false)
        {
            ResponseBean response = POSManager.Instance.PurchaseByInvoiceNumber(Amount, AdditionalData, invoiceNumber, (CodePages)CodePage, (PrintTypes)PrintType, FixFarsiString);
            return (new JavaScriptSerializer()).Serialize(response);
        }
        [ComVisible(true)]
        public String Start()
        {
            ResponseBean response = POSManager.Instance.Start();
            return (new JavaScriptSerializer()).Serialize(response);
        }

    }
}
