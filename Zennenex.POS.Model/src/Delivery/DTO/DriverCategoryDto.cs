namespace Zennenex.POS.Model.Delivery.DTO
{
    /// <summary>
    /// Courier category fields, without its couriers.
    /// </summary>
    public class DriverCategoryDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int? DriverCategoryTypeId { get; set; }
        /// <summary>
        /// BranchId and BranchEntityId are both nullable, so a category can arrive with neither
        /// set.
        /// </summary>
        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }
        public bool? IsDefinedOnServer { get; set; }
    }
}
