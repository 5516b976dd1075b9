/*
 * Flat copy of the User entity's scalar properties, without the UserGroup navigation, so a user
 * can be passed around without its group graph; nullable fields keep the entity's nullability.
 */
namespace Zennenex.POS.Security.Model.DTO
{
    public class UserDto
    {
        public int Id { get; set; }
        public int? UserGroupId { get; set; }
        public string Username { get; set; }
        public string Descriptions { get; set; }
        public string FullName { get; set; }
        public string Address { get; set; }
        public string Tell { get; set; }
        /// <summary>
        /// Holds the stored password column value as is; this type neither encrypts nor checks it.
        /// </summary>
        public string PasswordEncrypted { get; set; }
        public bool? IsEnable { get; set; }
        public bool? IsLoggedIn { get; set; }
        public bool? IsConsoleOnly { get; set; }
        public int? AccountId { get; set; }
        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }
        public bool? IsDefinedOnServer { get; set; }
    }
}
