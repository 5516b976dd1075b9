namespace Telbebex.Pc2Pos.Infrastructure
{
    /// <summary>
    /// Implementers call WaitForPos first, then SendAmount from the CardSwiped handler, then wait
    /// for PosResultReceived or ErrorReceived.
    /// </summary>
    public interface IPCPOS
    {
        /// <summary>
        /// Occurs when card data is read by POS device.
        /// </summary>
        event CardSwipedDelegate CardSwiped;
        /// <summary>
        /// Occurs when an error received during transaction.
        /// </summary>
        event ErrorReceivedDelegate ErrorReceived;

        /// <summary>
        /// Occurs when Transaction response received completely and Battery payment processed.
        /// </summary>
        event PosResultReceivedDelegate PosResultReceived;

        /// <summary>
        /// Starts waiting for pos device (waits for pos device to start communication process)
        /// </summary>
        /// <returns></returns>
        bool WaitForPos();

        /// <summary>
        /// Sends amount to the POS device.
        /// Amount parameter is in Rial
        /// </summary>
        /// <param name="amount"></param>
        /// <param name="authorizationId"></param>
        /// <returns>Returns true if transaction is successfuly sent to pos device</returns>
        bool SendAmount(string amount, string authorizationId);
        
    }

}
