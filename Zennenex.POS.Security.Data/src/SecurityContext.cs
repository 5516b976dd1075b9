/*
 * Entity Framework context over the security tables (permissions, permission categories, user
 * groups, users, group permissions and UserDo rows), whose connection string is taken from the
 * dependency-injection kernel each time a context is built. Besides its DbSets it runs two stored
 * procedures directly: one inserts a user group under the Id already set on the entity, and one
 * reads a list of GarsonUserDto rows. UserGroupRepository reaches both procedures through this
 * context.
 */
using System;
using System.Collections.Generic;
using Zennenex.Infrastructure.Data;
using System.Data.Entity;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Data.Context;
using Zennenex.POS.Model.Security.DTO;
using Zennenex.POS.Model.Security.EntityModels;
using System.Data.SqlClient;
using System.Linq;

namespace Zennenex.POS.Security.Data
{
    public class SecurityContext : BaseDbContext
    {
        public SecurityContext()
        {
            // The kernel must already resolve IConnectionStringProvider before any SecurityContext
            // is constructed, since the connection string is fetched here on every construction.
            var connectionString = ((IConnectionStringProvider)((IServiceProvider)DIContainer.Current.Kernel).GetService(typeof(IConnectionStringProvider))).GetConnectionString();
            Database.Connection.ConnectionString = connectionString;
            // Passing null turns off the database initializer for this context, so EF never
            // creates or alters the schema; the tables and procedures must already exist.
            Database.SetInitializer<SecurityContext>(null);
        }

        public virtual DbSet<Permission> Permissions { get; set; }
        public virtual DbSet<UserGroupPermission> UserGroupPermissions { get; set; }
        public virtual DbSet<UserGroup> UserGroups { get; set; }
        public virtual DbSet<User> Users { get; set; }
        public virtual DbSet<PermissionCategory> PermissionCategories { get; set; }
        public virtual DbSet<UserDo> UsersDo { get; set; }

        public void InsertUserGroupWithIdentity(UserGroup entity)
        {
            // The entity's own Id goes to the procedure as @Id, and UserGroupRepository later
            // reads the group back by that same Id.
            var queryString = "exec dbo.InsertUserGroupWithIdentity @Id, @Name, @Descriptions, @BranchId, @BranchEntityId, @IsDefinedOnServer";

            var idParam = new SqlParameter("@Id", entity.Id);
            // A null Name is sent as an empty string, while null Descriptions and unset branch
            // values below are sent as DBNull, because a SqlParameter holding plain null is
            // treated as not supplied.
            var nameParam = new SqlParameter("@Name", entity.Name ?? "");
            var descriptionsParam = entity.Descriptions == null ? new SqlParameter("@Descriptions", System.DBNull.Value) : new SqlParameter("@Descriptions", entity.Descriptions);
            var branchIdParam = !entity.BranchId.HasValue ? new SqlParameter("@BranchId", System.DBNull.Value) : new SqlParameter("@BranchId", entity.BranchId);
            var branchEntityIdParam = !entity.BranchEntityId.HasValue ? new SqlParameter("@BranchEntityId", System.DBNull.Value) : new SqlParameter("@BranchEntityId", entity.BranchEntityId);
            var isDefinedOnServerParam = new SqlParameter("@IsDefinedOnServer", entity.IsDefinedOnServer);

            Database.ExecuteSqlCommand(queryString, idParam, nameParam, descriptionsParam, branchIdParam, branchEntityIdParam, isDefinedOnServerParam);
        }

        public List<GarsonUserDto> GetGarsonUsers()
        {
            try
            {
                return Database.SqlQuery<GarsonUserDto>("exec usp_GetGarsonUsers").ToList();
            }

            catch (Exception e)
            {
                throw e;
            }
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Every UserGroupPermission requires a UserGroup, and deleting a group does not
            // cascade to its permission rows, so those rows must be removed before the group is
            // deleted.
            modelBuilder.Entity<UserGroup>()
                .HasMany(e => e.UserGroupPermissions)
                .WithRequired(e => e.UserGroup)
                .WillCascadeOnDelete(false);
        }
    }
}
