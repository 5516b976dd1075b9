namespace Zennenex.POS.Model.LegacyInventory.EntityModels
{
    /// <summary>
    /// Flat row holding a ware with its category name.
    /// </summary>
    public class WareInfo
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string NameCategory { get; set; }
    }
}
