namespace Zennenex.POS.Model.ControlCenter.EntityModels
{
    /// <summary>
    /// The unit a branch's item requests are counted in.
    /// </summary>
    public enum ItemUnitType
    {
        Unit = 1,
        Container = 2
    }
}
