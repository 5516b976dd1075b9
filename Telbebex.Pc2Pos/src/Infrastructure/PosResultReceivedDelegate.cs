namespace Telbebex.Pc2Pos.Infrastructure
{
    /// <summary>
    /// Handles the PosResultReceived event.
    /// </summary>
    /// <param name="sender">No information is passed to this parameter.</param>
    /// <param name="e">Contains Result as boolean , Message and Transaction</param>
    public delegate void PosResultReceivedDelegate(object sender, PosResultEventArgs e);
}
