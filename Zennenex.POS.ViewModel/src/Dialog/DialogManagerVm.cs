namespace Zennenex.POS.ViewModel.Dialog
{
    /// <summary>
    /// The console window's dialog manager slot (ConsoleWindowVm.DialogManager); nothing in the
    /// console sets or reads it beyond the property.
    /// </summary>
    public class DialogManagerVm
    {
    }
}
