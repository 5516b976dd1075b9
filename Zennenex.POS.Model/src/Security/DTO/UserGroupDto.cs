namespace Zennenex.POS.Model.Security.DTO
{

    /// <summary>
    /// dto for load
    /// </summary>
    public class UserGroupDto
    {
        /// <summary>
        /// Group fields only, without permissions or users.
        /// </summary>
        public int Id { get; set; }
        public string Name { get; set; }
        public string Descriptions { get; set; }
    }
}
