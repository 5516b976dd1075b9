using System.Windows;

namespace Zennenex.POS.Console.ViewModel.Tools
{
    /// <summary>
    /// The console's on-screen number pad (ConsoleWindowVm.NumPad).
    /// </summary>
    public class NumpadVm : DependencyObject
    {
    }
}
