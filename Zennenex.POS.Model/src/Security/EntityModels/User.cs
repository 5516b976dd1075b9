/*
 * Maps the security tables: User on USERS, UserDo on USERS_DO, UserGroup on USER_GROUP and
 * UserGroupPermission on PERMISSION_OF_USER_GROUP. A User points to one UserGroup through
 * UserGroupId, and the group lists its Users and its UserGroupPermission rows. Each of those rows
 * pairs the group with one Permission by id. UserDo rows record a dated description and a job id
 * against a user id. User, UserDo and UserGroup compare equal by Id alone.
 */
namespace Zennenex.POS.Model.Security.EntityModels
{
    #region declarations

    using global::Zennenex.POS.Model;
    using global::Zennenex.POS.Model.ModelBase;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    #endregion declarations

    #region Security_User #Migration-Done

    [Table("USERS")]
    public class User : IEquatable<User> , IBaseEntity ,ICentralizableEntity
    {
        public User()
        {
            // New users start enabled and not limited to the console; IsLoggedIn stays null until
            // it is set.
            this.IsEnable = true;
            this.IsConsoleOnly = false;
        }

        [Column("USERS_ID")]
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Nullable link to UserGroup; when it is null, UserGroup stays null and UserGroupName
        /// returns an empty string.
        /// </summary>
        [Column("USER_GROUP_ID")]
        public int? UserGroupId { get; set; }

        [Column("USERS_NAME_VC") , StringLength(30)]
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
        /// Holds the encrypted password in up to 128 characters; this entity has no plain password
        /// field.
        /// </summary>
        [StringLength(128)]
        [Column("USERS_PASSWORD_VC")]
        public string PasswordEncrypted { get; set; }

        [Column("USERS_ENABLE")]
        public bool? IsEnable { get; set; }

        [Column("USERS_LOGIN_BL")]
        public bool? IsLoggedIn { get; set; }

        [Column("USERS_CONSOL_ONLY_BL")]
        public bool? IsConsoleOnly { get; set; }

        [Column("ACCOUNT_ID")]
        public int? AccountId { get; set; }

        public virtual UserGroup UserGroup { get; set; }

        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }
        public bool? IsDefinedOnServer { get; set; }

        /// <summary>
        /// Optional Guid with no Column attribute, so it maps to a LoginToken column by convention.
        /// </summary>
        public Guid? LoginToken { get; set; }
        /// <summary>
        /// SendSMS and SMSMobile carry no length limit here, unlike Tell, which is capped at 15
        /// characters.
        /// </summary>
        public bool? SendSMS { get; set; }
        public string SMSMobile { get; set; }

        #region none database properties

        /// <summary>
        /// Display helper that returns the group Name, or an empty string when UserGroup is null,
        /// whereas Table.TableCategoryName falls back to "--".
        /// </summary>
        public string UserGroupName
        {
            get
            {
                if (this.UserGroup == null)
                {
                    return "";
                }

                return this.UserGroup.Name;
            }
        }

        #endregion none database properties

        /// <summary>
        /// Compares Id only; other fields such as Username play no part.
        /// </summary>
        public bool Equals(User other)
        {
            return this.Id == other.Id;
        }
    }

    #endregion UserPermession Security_Model.cs
}

namespace Zennenex.POS.Model.Security.EntityModels
{
    #region declarations

    using global::Zennenex.POS.Model;
    using global::Zennenex.POS.Model.ModelBase;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    #endregion declarations

    /// <summary>
    /// containt tabele USERS_DO
    /// </summary>
    [Table("USERS_DO")]
    public class UserDo : IEquatable<UserDo> , IBaseEntity
    {
        [Column("USERS_DO_ID")]
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Id of the User this entry belongs to, stored in USERS_ID; no navigation property is
        /// declared.
        /// </summary>
        [Column("USERS_ID")]
        public int UserId { get; set; }

        [Column("USERS_DO_DATE_VC")]
        public DateTime Date { get; set; }

        [Column("USERS_DO_DESCRIPTION_VC")]
        public string Description { get; set; }

        [Column("USERS_JOB_ID")]
        public int UserJobId { get; set; }

        /// <summary>
        /// Nullable, so an entry need not refer to any other row.
        /// </summary>
        [Column("ForeignId")]
        public int? ForeignId { get; set; }

        /// <summary>
        /// Id alone decides equality.
        /// </summary>
        public bool Equals( UserDo other)
        {
            return this.Id == other.Id;
        }
    }
}

namespace Zennenex.POS.Model.Security.EntityModels
{
    #region declarations

    using global::Zennenex.POS.Model;
    using global::Zennenex.POS.Model.ModelBase;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;


    #endregion declarations


    #region Security_User_Group  #Migration-Done

    [Table("USER_GROUP")]
    public class UserGroup : IEquatable<UserGroup> , IBaseEntity ,ICentralizableEntity
    {

        public UserGroup()
        {
            // Both collections start empty, so permissions and users can be added to a new group
            // before it is saved.
            this.UserGroupPermissions = new HashSet<UserGroupPermission>();
            this.Users = new HashSet<User>();
        }

        [Column("USER_GROUP_ID")]
        [Key]
        public int Id { get; set; }

        [Column("USER_GROUP_NAME_VC")]
        [StringLength(25)]
        public string Name { get; set; }

        [Column("USER_GROUP_DESCRIPTION_VC")]
        [StringLength(100)]
        public string Descriptions { get; set; }

        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }
        public bool? IsDefinedOnServer { get; set; }
        /// <summary>
        /// Nullable day count with no Column attribute, so it maps to a column of the same name.
        /// </summary>
        public int? ViewReportsLimitDays { get; set; }

        public virtual ICollection<UserGroupPermission> UserGroupPermissions { get; set; }
        public virtual ICollection<User> Users { get; set; }

        /// <summary>
        /// Groups compare by Id only, regardless of Name or permissions.
        /// </summary>
        public bool Equals(UserGroup other)
        {
            return this.Id == other.Id;
        }
    }
    #endregion UserPermession Security_Model.cs
}

namespace Zennenex.POS.Model.Security.EntityModels
{
    #region declarations

    using global::Zennenex.POS.Model;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;


    #endregion declarations



    #region Security_User_Group_Permission #Migration-Done

    [Table("PERMISSION_OF_USER_GROUP")]
    public class UserGroupPermission
    {
        [Column("PERMISSION_OF_USER_GROUP_ID")]
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Foreign key for the UserGroup navigation below, stored in USER_GROUP_ID.
        /// </summary>
        [Column("USER_GROUP_ID")]
        public int UserGroupId { get; set; }

        /// <summary>
        /// Foreign key for Permission; together with UserGroupId, it grants one permission to one
        /// group.
        /// </summary>
        [Column("PERMISSION_ID")]
        public int PermissionId { get; set; }

        public virtual Permission Permission { get; set; }
        /// <summary>
        /// Inverse of UserGroup.UserGroupPermissions.
        /// </summary>
        public virtual UserGroup UserGroup { get; set; }

    }

    #endregion UserPermession Security_Model.cs
}
