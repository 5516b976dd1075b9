/*
 * Carries the name and type of one image for the ware given by WareId.
 */
namespace Zennenex.POS.Model.LegacyInventory.ViewModels
{
    public class MyWareImage
    {
        public int WareId { get; set; }
        public string ImageName { get; set; }
        public string ImageType { get; set; }
    }
}
