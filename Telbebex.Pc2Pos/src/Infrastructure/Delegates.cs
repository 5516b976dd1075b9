/*
 * Handler signatures for card-swipe, error and POS-result notifications, each receiving the IPCPOS
 * sender and its event arguments.
 */
namespace Telbebex.Pc2Pos.Infrastructure
{
    public delegate void CardSwipedDelegate(IPCPOS sender, CardSwipedEventArgs e);
    public delegate void ErrorReceivedDelegate(IPCPOS sender, ErrorReceivedEventArgs e);
    public delegate void PosResultReceivedDelegate(IPCPOS sender, PosResultEventArgs e);
}
