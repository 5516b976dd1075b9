/*
 * Plain error record with a code and message, carried inside GalverelResponse rather than thrown.
 */
namespace Syrolin.Connector.CashDesk.Exceptions
{
    public class SyrolinException
    {
        public string Code { get; set; }
        public string Message { get; set; }
    }
}
