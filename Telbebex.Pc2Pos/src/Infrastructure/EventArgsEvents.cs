using System.Runtime.InteropServices;

namespace Telbebex.Pc2Pos.Infrastructure
{
    /// <summary>
    /// COM event source interfaces named by the event args classes; the args raise no events.
    /// </summary>
    [ComVisible(true), Guid("6C2A66E9-A0B0-48E6-B987-40C3EF961F7D")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ICardSwipedEventArgsEvent
    {
    }

    [ComVisible(true), Guid("AA9E6478-594F-42A8-9970-F443F9C43C6A")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IErrorReceivedEventArgsEvent
    {
    }

    [ComVisible(true), Guid("6661DD1A-1390-41B1-A116-39D81F63BBDB")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IPosResultEventArgsEvent
    {
    }
}
