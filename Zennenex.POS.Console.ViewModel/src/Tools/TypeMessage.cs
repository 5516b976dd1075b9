/*
 * Response choices for message boxes; DeepClone's error boxes use yes.
 */
namespace Zennenex.POS.Console.ViewModel.Tools
{
    public enum TypeMessage
    {
        yes,
        yesNo
    }
}
