namespace Zennenex.POS.Data.DataModel
{
    /// <summary>
    /// Entity of the ForceTransactionWait table in the database model; its columns come from the model's
    /// mapping, and no code reads them.
    /// </summary>
    public class ForceTransactionWait
    {
    }
}
