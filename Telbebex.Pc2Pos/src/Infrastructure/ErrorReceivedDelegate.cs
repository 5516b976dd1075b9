namespace Telbebex.Pc2Pos.Infrastructure
{
    /// <summary>
    /// Handles the ErrorReceived event.
    /// </summary>
    /// <param name="sender">No information is passed to this parameter.</param>
    /// <param name="e">Contains Response Code and Response Description</param>
    public delegate void ErrorReceivedDelegate(object sender, ErrorReceivedEventArgs e);
}
