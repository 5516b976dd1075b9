/*
 * A window-like surface that dialog services drive: data context, owner, modal show, result and
 * close.
 */
using System.Windows;

namespace Zennenex.POS.Console.ViewModel.Dialog
{
    public interface IDialog
    {
        object DataContext { get; set; }
        bool? DialogResult { get; set; }
        Window Owner { get; set; }
        bool? ShowDialog();
        void Close();
    }
}
