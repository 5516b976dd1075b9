/*
 * Flat link row pairing one user group id with one permission id.
 */
namespace Zennenex.POS.Security.Model.DTO
{
    public class UserGroupPermissionDto
    {
        public int Id { get; set; }
        public int UserGroupId { get; set; }
        public int PermissionId { get; set; }
    }
}
