using System.Runtime.InteropServices;

namespace MIREREN;

/// <summary>
/// Response fields for COM callers (clsMessage parses into it with withClass != 0); same fields as
/// clsMessage.response_s, with oldResponse as the text "True"/"False".
/// </summary>
[ComVisible(true)]
[ClassInterface(ClassInterfaceType.AutoDual)]
public class clsresponses
{
    public string? BankingAppName;
    public clsMessage.msgType msgTyp;
    public string? AppResponseCode;
    public string? SwitchResponseCode;
    public string? TerminalID;
    public string? Amount;
    public string? STAN;
    public string? PAN;
    public string? Timee;
    public string? Datee;
    public string? SystemTraceNumber;
    public string? ApprovalCode;
    public string? BillPaidDate;
    public string? oldResponse;
    public string? PaymentCode;
    public string? POSSerialNo;
}
