/*
 * Flat pairing of a user group id with a permission id, mirroring UserGroupPermission.
 */
namespace Zennenex.POS.Model.Security.DTO
{
    #region Dlls
    #endregion Dlls

    public class UserGroupPermissionDto
    {
        public int Id { get; set; }
        public int UserGroupId { get; set; }
        public int PermissionId { get; set; }
    }
}
