namespace Zennenex.POS.Console.ViewModel.StateMachine
{
    /// <summary>
    /// Single-member enum that nothing uses.
    /// </summary>
    public enum tmpState
    {
        state1
    }
}
