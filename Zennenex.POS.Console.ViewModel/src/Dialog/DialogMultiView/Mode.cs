/*
 * Create, Read and Edit, the modes passed to IDialogMultiViewService.
 */
namespace Zennenex.POS.Console.ViewModel.Dialog.DialogMultiView
{
    public enum Mode
    {
        Create,
        Read,
        Edit,
    }
}
