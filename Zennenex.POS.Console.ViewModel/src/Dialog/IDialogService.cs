/*
 * Pairs view model types with dialog view types through Register. ShowDialog then opens a dialog
 * for a view model and returns its nullable result.
 */
namespace Zennenex.POS.Console.ViewModel.Dialog
{
    public interface IDialogService
    {
        void Register<TViewModel, TView>()
            where TViewModel : IDialogCloseRequested
            where TView : IDialog;

        bool? ShowDialog<TViewModel>(TViewModel viewModel)
            where TViewModel : IDialogCloseRequested;
    }
}
