/*
 * Carries the name and type of one image for the ware category given by WareCategoryId.
 */
namespace Zennenex.POS.Model.LegacyInventory.ViewModels
{
    public class MyWareCategoryImage
    {
        public int WareCategoryId { get; set; }
        public string ImageName { get; set; }
        public string ImageType { get; set; }
    }
}
