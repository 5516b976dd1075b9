/*
 * Declares the delegate type for handlers that receive DataRecievedArgs.
 */
namespace PcPosClassLibrary
{
    public delegate void DataRecievedEventHandler(object sender, DataRecievedArgs e);
}
