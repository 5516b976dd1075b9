namespace Telbebex.Pc2Pos.Infrastructure
{
    /// <summary>
    /// Handles the CardSwiped event
    /// </summary>
    /// <param name="sender">No information is passed to this parameter.</param>
    /// <param name="e">Contains AuthorizationId , PAN , SerialId , TerminalId</param>
    public delegate void CardSwipedDelegate(object sender, CardSwipedEventArgs e);
}
