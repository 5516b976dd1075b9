/*
 * Entity Framework mapping of one row in the USERS table. The StringLength caps match the column
 * sizes, and the UserGroup navigation is resolved through the nullable USER_GROUP_ID.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zennenex.POS.Security.Model
{
    [Table("USERS")]
    public class User
    {
        [Column("USERS_ID")]
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Nullable, so a user may exist without a group, and in that case UserGroup stays null.
        /// </summary>
        [Column("USER_GROUP_ID")]
        public int? UserGroupId { get; set; }

        [Column("USERS_NAME_VC")]
        [StringLength(30)]
        public string Username { get; set; }

        [Column("USERS_DESCRIPTION_VC")]
        [StringLength(80)]
        public string Descriptions { get; set; }

        [Column("USERS_FULL_NAME_VC")]
        [StringLength(30)]
        public string FullName { get; set; }

        [Column("USERS_ADDRESS_VC")]
        [StringLength(80)]
        public string Address { get; set; }
        
        [Column("USERS_TELL_VC")]
        [StringLength(15)]
        public string Tell { get; set; }

        /// <summary>
        /// Allows up to 128 characters of the stored password form; this class neither encrypts nor
        /// verifies it.
        /// </summary>
        [Column("USERS_PASSWORD_VC")]
        [StringLength(128)]
        public string PasswordEncrypted { get; set; }

        [Column("USERS_ENABLE")]
        public bool? IsEnable { get; set; }

        [Column("USERS_LOGIN_BL")]
        public bool? IsLoggedIn { get; set; }

        [Column("USERS_CONSOL_ONLY_BL")]
        public bool? IsConsoleOnly { get; set; }

        [Column("ACCOUNT_ID")]
        public int? AccountId { get; set; }

        /// <summary>
        /// These three have no Column attribute, so Entity Framework maps them to columns named
        /// after the properties: BranchId, BranchEntityId and IsDefinedOnServer.
        /// </summary>
        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }
        public bool? IsDefinedOnServer { get; set; }

        /// <summary>
        /// Virtual so that Entity Framework proxies can load it lazily; by convention it pairs with
        /// UserGroup.Users through UserGroupId.
        /// </summary>
        public virtual UserGroup UserGroup { get; set; }
    }
}
