namespace Zennenex.POS.Model.Delivery.DTO
{
    /// <summary>
    /// Courier fields, without its category.
    /// </summary>
    public class DriverDto
    {
        /// <summary>
        /// Holds Driver's own columns but not the category, the reservations, or the table state,
        /// shape and location fields.
        /// </summary>
        public int Id { get; set; }
        public int? DriverCategoryId { get; set; }
        public string Name { get; set; }
        public string Descriptions { get; set; }
        public bool? IsActive { get; set; }
        public int? AccountId { get; set; }
        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }
        public bool? IsDefinedOnServer { get; set; }
    }
}
