/*
 * Declares the COM-visible, IDispatch-only contracts through which COM clients drive the POS
 * client and receive its events. IPosClientBase carries the calls: one Init overload for a serial
 * COM port, one for a listen port and IP, then WaitForPos and SendAmount. IPosClientEventBase
 * lists three callbacks matching the delegates, and the other interfaces expose each event-args
 * type's fields. Fixed GUIDs and DispIds identify every interface and member to COM callers, so
 * changing them breaks existing clients.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Telbebex.Pc2Pos.Infrastructure
{
    [ComVisible(true), Guid("1AD0731A-E84A-48D7-B5F8-56FF1B7A64D2")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IPosClientBase
    {
        /// <summary>
        /// IDispatch binds members by DispId rather than by C# overload, so the two Init overloads
        /// need distinct ids (100 and 101).
        /// </summary>
        [DispId(100)]
        bool Init(AccountType _AccountType, ClientLanguage Language, string COMPort);
        [DispId(101)]
        bool Init(AccountType _AccountType, ClientLanguage Language, int ListenPort, string IP);
        [DispId(112)]
        bool WaitForPos();
        [DispId(113)]
        bool SendAmount(List<string> amount, string authorizationId);
    }

    [ComVisible(true), Guid("1A5D58C7-1C27-4DFF-8C8F-F5876FF93C69")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IPosClientEventBase
    {
        [DispId(1)]
        void CardSwiped(IPCPOS sender, CardSwipedEventArgs e);
        [DispId(2)]
        void ErrorReceived(IPCPOS sender, ErrorReceivedEventArgs e);
        [DispId(3)]
        void PosResultReceived(IPCPOS sender, PosResultEventArgs e);
    }

    [ComVisible(true), Guid("3AE89689-75EB-45AB-9487-87AB94322111")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ICardSwipedEventArgs
    {
        [DispId(1)]
        string CardNumber { get; set; }
        [DispId(2)]
        string TerminalId { get; set; }
        /// <summary>
        /// DispIds here run 1, 2, 4; callers bind by these numbers, so the gap must stay rather
        /// than be renumbered.
        /// </summary>
        [DispId(4)]
        string AuthorizationId { get; set; }
    }

    [ComVisible(true), Guid("47BF47A5-0214-45AD-8494-BCF4E226B711")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IErrorReceivedEventArgs
    {
        [DispId(1)]
        string ErrorCode { get; set; }
        [DispId(2)]
        string ErrorDescription { get; set; }
    }

    [ComVisible(true), Guid("F86EB401-381D-4CC2-8802-3D0684520F11")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IPosResultEventArgs
    {
        [DispId(1)]
        bool IsSuccessful { get; set; }
        [DispId(2)]
        string AuthorizationId { get; set; }
        [DispId(3)]
        string ResponseCode { get; set; }
        [DispId(4)]
        string ResponseDescription { get; set; }
        [DispId(5)]
        string PaidAmount { get; set; }
        [DispId(6)]
        string TraceNumber { get; set; }
        [DispId(7)]
        string SerialId { get; set; }
        [DispId(8)]
        string TxnDate { get; set; }
        [DispId(9)]
        string ReturnPAN { get; set; }
        [DispId(10)]
        string TerminalID { get; set; }
    }
}
