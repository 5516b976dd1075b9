/*
 * Flat set of User fields with no navigation properties. Unlike the User entity, it holds a
 * Password field next to PasswordEncrypted and leaves out LoginToken and the SMS fields.
 */
namespace Zennenex.POS.Model.Security.DTO
{
    #region Dlls
    #endregion

    /// <summary>
    /// field of user
    /// </summary>
    public class UserDto
    {
        /// <summary>
        /// Every id except Id itself is nullable, matching the nullable columns on User.
        /// </summary>
        public int Id { get; set; }
        public int? UserGroupId { get; set; }
        public string Username  { get; set; }
        public string Descriptions { get; set; }
        public string FullName { get; set; }
        public string Address { get; set; }
        public string Tell { get; set; }
        /// <summary>
        /// PasswordEncrypted and Password are distinct fields, and only PasswordEncrypted has a
        /// counterpart property on User.
        /// </summary>
        public string PasswordEncrypted { get; set; }
        public string Password { get; set; }
        public bool? IsEnable { get; set; }
        public bool? IsLoggedIn { get; set; }
        public bool? IsConsoleOnly { get; set; }
        public int? AccountId { get; set; }
        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }
        public bool? IsDefinedOnServer { get; set; }

    }
}
