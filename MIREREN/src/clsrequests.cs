using System.Runtime.InteropServices;

namespace MIREREN;

/// <summary>
/// Request fields for COM callers (clsMessage calls with withClass != 0); same fields as clsMessage.request_s.
/// </summary>
[ComVisible(true)]
[ClassInterface(ClassInterfaceType.AutoDual)]
public class clsrequests
{
    public clsMessage.msgType msgTyp;
    public string? terminalID;
    public string? amount;
    public string? printStr;
    public string? billID;
    public string? paymentID;
    public string? spServiceID;
    public string? spPaymentID;
    public int bankId;
    public bool MultiAccEnable;
    public string? MultiAccData;
    public bool MultiAccTableVer;
    public string? MultiAccTableVerData;
    public bool POSSerialEnable;
    public string? POSSerialData;
}
