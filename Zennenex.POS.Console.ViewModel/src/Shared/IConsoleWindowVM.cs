namespace Zennenex.POS.Console.ViewModel.Shared
{
    /// <summary>
    /// The console's main window view-model (ConsoleWindowVm).
    /// </summary>
    public interface IConsoleWindowVM
    {
    }
}
