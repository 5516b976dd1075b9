/*
 * Thirteen triggers for the table service workflow. Unlike the other command enums, its zero
 * default is SelectTable rather than Run or Ready.
 */
namespace Zennenex.POS.Console.ViewModel.StateMachine
{
    public enum TableServiceCommand
    {
        SelectTable,
        CancelSelectTable,
        Ready,
        SaloonEditMode,
        SaloonSelectMode,
        ChangeTable,
        Return,
        OrderDone,
        EditOrder,
        CancelOrder,
        Fail,
        Success,
        OtherAction
    }
}
