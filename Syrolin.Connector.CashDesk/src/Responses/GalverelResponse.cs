/*
 * Generic wrapper pairing a Result of type T with an optional SyrolinException error record.
 */
using System;
using Syrolin.Connector.CashDesk.Exceptions;

namespace Syrolin.Connector.CashDesk.Responses
{
    public class GalverelResponse<T>
    {
        public T Result { get; set; }
        public  SyrolinException Exception { get; set; }
    }
}
