namespace Zennenex.POS.Console.ViewModel.StateMachine
{
    /// <summary>
    /// Single-member enum, not used in the code shown.
    /// </summary>
    public enum tmpState
    {
        state1
    }
}
