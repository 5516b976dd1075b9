/*
 * Carries a user group's id, name and description, without its branch fields or collections.
 */
namespace Zennenex.POS.Security.Model.DTO
{
    public class UserGroupDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Descriptions { get; set; }
    }
}
