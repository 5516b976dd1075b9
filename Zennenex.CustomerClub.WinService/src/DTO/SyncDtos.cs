using System.Collections.Generic;

namespace Zennenex.CustomerClub.WinService.DTO
{
    /// <summary>
    /// Same fields as ProductCategorySyncDto, without the nested products.
    /// </summary>
    public class AllProductCategorySyncDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// The JSON formatter writes a byte[] as a base64 string.
        /// </summary>
        public byte[] RowVersion { get; set; }
    }

    public class ProductCategorySyncDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public byte[] RowVersion { get; set; }
        public List<ProductSyncDto> ProductDtos { get; set; }
    }

    public class ProductSyncDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public byte[] RowVersion { get; set; }
    }

    /// <summary>
    /// The only DTO here without a RowVersion.
    /// </summary>
    public class AccountSyncDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
        public string Phone { get; set; }
        public bool Sex { get; set; }
    }

    public class UserSyncDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public byte[] RowVersion { get; set; }
    }

    public class RegionSyncDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public byte[] RowVersion { get; set; }
    }
}
