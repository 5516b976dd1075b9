/*
 * Pairs a product with its category in one flat row, and each side carries its own row-version
 * byte array.
 */
namespace Zennenex.CustomerClub.WinService.DTO
{
    public class ProductAndCategorySyncDto
    {
        public int ProductID { get; set; }
        public string ProductName { get; set; }
        public byte[] RowVersion { get; set; }
        public int ProductCategoryId { get; set; }
        public string ProductCategoryName { get; set; }
        public byte[] ProductCategoryRowRevision { get; set; }
    }
}
