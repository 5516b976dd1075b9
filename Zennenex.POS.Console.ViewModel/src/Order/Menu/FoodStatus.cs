namespace Zennenex.POS.Console.ViewModel.Order.Menu
{
    /// <summary>
    /// A ware's WareStatus: 0 when it has run out (SaveStatus false), 1 while it is served
    /// (SaveStatus true).
    /// </summary>
    public enum FoodStatus
    {
        Finished,
        OnProcess
    }
}
