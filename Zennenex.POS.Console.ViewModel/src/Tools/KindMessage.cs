/*
 * Kinds of message box; DeepClone passes Error when it reports a caught exception.
 */
namespace Zennenex.POS.Console.ViewModel.Tools
{
    public enum KindMessage
    {
        Defult,
        Error,
        Information,
        Question,
        SelectCourier
    }

}
