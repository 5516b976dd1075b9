/*
 * Maps the call-center tables onto an Entity Framework context and provides one repository per
 * entity. The context takes its connection string from an IConnectionStringProvider resolved from
 * DIContainer, and it configures the relationships between factures, their logs, statuses and
 * containers, messages and the lookup tables. Most repositories add nothing to
 * GenericEntityRepository. The facture and message repositories add queries that each open the
 * base Context in a using block, run one query or save, and dispose it. Facture containers are
 * deleted through a stored procedure on the context, not through change tracking.
 */
namespace Zennenex.POS.CallCenter.Data.SqlServer
{
    using System.Data.Entity;
    using Model = Zennenex.POS.Model.CallCenter;
    using System.Data.Entity.Migrations;
    using System.Linq;
    using Zennenex.POS.CallCenter.Data.Shared;
    using System.Data.SqlClient;
    using Zennenex.Infrastructure.DependencyInjection;
    using Zennenex.Infrastructure.Data;

    public class CallCenterContext : DbContext
    {
        /// <summary>
        /// The connection string comes from whatever IConnectionStringProvider is bound in
        /// DIContainer when the context is built, so that binding must exist before any repository
        /// uses the context. Passing null to SetInitializer turns off database initialization for
        /// this context type, so Entity Framework neither creates the database nor checks it
        /// against the model; the schema must already exist.
        /// </summary>
        public CallCenterContext()
        {
            var cnsProvider = (IConnectionStringProvider)DIContainer.Current.Kernel.GetService(typeof(IConnectionStringProvider));

            string conStr = cnsProvider.GetConnectionString();

            Database.Connection.ConnectionString = conStr;
            Database.SetInitializer<CallCenterContext>(null);
        }

        public virtual DbSet<Model.CallCenterEventType> CallCenterEventTypes { get; set; }
        public virtual DbSet<Model.CallCenterFactureContainerDescription> CallCenterFactureContainerDescriptions { get; set; }
        public virtual DbSet<Model.CallCenterFactureContainer> CallCenterFactureContainers { get; set; }
        public virtual DbSet<Model.CallCenterFactureLog> CallCenterFactureLogs { get; set; }
        public virtual DbSet<Model.CallCenterFacture> CallCenterFactures { get; set; }
        public virtual DbSet<Model.CallCenterFactureStatus> CallCenterFactureStatuses { get; set; }
        public virtual DbSet<Model.CallCenterIncomingMessage> CallCenterIncomingMessages { get; set; }
        public virtual DbSet<Model.CallCenterMessage> CallCenterMessages { get; set; }
        public virtual DbSet<Model.CallCenterMessageType> CallCenterMessageTypes { get; set; }
        public virtual DbSet<Model.CallCenterPendingType> CallCenterPendingTypes { get; set; }
        public virtual DbSet<Model.CallCenterRejectReason> CallCenterRejectReasons { get; set; }

        /// <summary>
        /// These declarations override Entity Framework's conventions. Required relationships
        /// cascade deletes by default, so logs go with their facture or event type. Statuses and
        /// messages use WillCascadeOnDelete(false), so EF does not cascade deletes to them, and
        /// those dependent rows must be removed before the facture, message type or pending type
        /// they point to.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Only marks Ware as required; the foreign key column is left to naming convention.
            modelBuilder.Entity<Model.CallCenterFactureContainer>()
                .HasRequired(fc => fc.Ware)
                ;

            modelBuilder.Entity<Model.CallCenterFactureContainerDescription>()
                .HasRequired(fcd => fcd.Description)
                ;

            modelBuilder.Entity<Model.CallCenterEventType>()
                .HasMany(e => e.CallCenterFactureLogs)
                .WithRequired(e => e.CallCenterEventType)
                .HasForeignKey(e => e.EventTypeId);

            modelBuilder.Entity<Model.CallCenterFacture>()
                .HasMany(e => e.CallCenterFactureLogs)
                .WithRequired(e => e.CallCenterFacture)
                .HasForeignKey(e => e.FactureId);

            modelBuilder.Entity<Model.CallCenterFacture>()
                .HasMany(e => e.CallCenterFactureStatuses)
                .WithRequired(e => e.CallCenterFacture)
                .HasForeignKey(e => e.FactureId)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<Model.CallCenterMessageType>()
                .HasMany(e => e.CallCenterIncomingMessages)
                .WithRequired(e => e.CallCenterMessageType)
                .HasForeignKey(e => e.MessageTypeId)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<Model.CallCenterMessageType>()
                .HasMany(e => e.CallCenterMessages)
                .WithRequired(e => e.CallCenterMessageType)
                .HasForeignKey(e => e.MessageTypeId)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<Model.CallCenterPendingType>()
                .HasMany(e => e.CallCenterIncomingMessages)
                .WithRequired(e => e.CallCenterPendingType)
                .HasForeignKey(e => e.PendingTypeId)
                .WillCascadeOnDelete(false);

            // A status can point to two reject reasons through AddRejectReasonId and
            // EditRejectReasonId. Both keys are optional, so they are nullable. Each has its own
            // inverse collection on the reason: CallCenterFactureStatuses and
            // CallCenterFactureStatuses1.
            modelBuilder.Entity<Model.CallCenterRejectReason>()
                .HasMany(e => e.CallCenterFactureStatuses)
                .WithOptional(e => e.AddRejectReason)
                .HasForeignKey(e => e.AddRejectReasonId);

            modelBuilder.Entity<Model.CallCenterRejectReason>()
                .HasMany(e => e.CallCenterFactureStatuses1)
                .WithOptional(e => e.EditRejectReason)
                .HasForeignKey(e => e.EditRejectReasonId);

            modelBuilder.Entity<Model.CallCenterRejectReason>()
                .HasMany(e => e.CallCenterMessages)
                .WithOptional(e => e.CallCenterRejectReason)
                .HasForeignKey(e => e.RejectReasonId);
        }

        /// <summary>
        /// Runs the CallCenterDeleteFactureContainers stored procedure and passes the id as a SQL
        /// parameter rather than putting it in the command text. The rows are deleted in the
        /// database directly, so entities already loaded in this context are not updated.
        /// </summary>
        public void DeleteFactureContainers(int factureId)
        {
            var factureIdParam = new SqlParameter("@FactureId", factureId);
            string command = "exec CallCenterDeleteFactureContainers @FactureId";

            this.Database.ExecuteSqlCommand(command, factureIdParam);
        }
    }

    /// <summary>
    /// Has no members of its own; every operation comes from GenericEntityRepository typed to
    /// CallCenterContext. The other empty repositories below follow the same pattern.
    /// </summary>
    internal class CallCenterEventTypeRepository : GenericEntityRepository<Model.CallCenterEventType, CallCenterContext>, ICallCenterEventTypeRepository
    {

    }

    internal class CallCenterFactureContainerDescriptionRepository : GenericEntityRepository<Model.CallCenterFactureContainerDescription, CallCenterContext>, ICallCenterFactureContainerDescriptionRepository
    {

    }

    internal class CallCenterFactureContainerRepository : GenericEntityRepository<Model.CallCenterFactureContainer, CallCenterContext>, ICallCenterFactureContainerRepository
    {

    }

    internal class CallCenterFactureLogRepository : GenericEntityRepository<Model.CallCenterFactureLog, CallCenterContext>, ICallCenterFactureLogRepository
    {

    }

    internal class CallCenterFactureRepository : GenericEntityRepository<Model.CallCenterFacture, CallCenterContext>, ICallCenterFactureRepository
    {
        /// <summary>
        /// Returns the highest facture Id in the table and ignores IsDeleted. On an empty table,
        /// Max throws because a null result cannot become an int. The catch turns that exception,
        /// or any other one from the query, into 0. For example, Ids 3, 7 and 12 give 12, and no
        /// rows give 0.
        /// </summary>
        public int GetLastFactureId()
        {
            using (var context = base.Context)
            {
                try
                {
                    return context.CallCenterFactures.Max(f => f.Id);
                }
                catch
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Saves a facture together with its containers and their descriptions in one SaveChanges
        /// call. AddOrUpdate inserts or updates the facture by key. Each container and description
        /// is marked Added, so each is inserted as a new row. The foreign keys are copied from the
        /// parent's Id property as it stands before the save. The facture is then detached, so the
        /// returned object is no longer tracked by the disposed context.
        /// </summary>
        public Model.CallCenterFacture EditWithContainers(Model.CallCenterFacture entity)
        {
            using (var context = Context)
            {
                context.CallCenterFactures.AddOrUpdate(entity);
                foreach (var container in entity.CallCenterFactureContainers)
                {
                    container.CallCenterFactureId = entity.Id;
                    context.CallCenterFactureContainers.Add(container);
                    foreach (var description in container.CallCenterFactureContainerDescriptions)
                    {
                        description.CallCenterFactureContainerId = container.Id;
                        context.CallCenterFactureContainerDescriptions.Add(description);
                    }
                }
                context.SaveChanges();
                context.Entry<Model.CallCenterFacture>(entity).State = System.Data.Entity.EntityState.Detached;
            }
            return entity;
        }

        /// <summary>
        /// Passes the call on to the context's stored procedure.
        /// </summary>
        public void DeleteFactureContainers(int factureId)
        {
            Context.DeleteFactureContainers(factureId);
        }

        /// <summary>
        /// Picks the member's non-deleted facture with the highest Id and returns 0 when there is
        /// none. For example, factures with Ids 4 and 9 and a deleted one with Id 11 give 9.
        /// </summary>
        public int GetMemberLastFactureId(int memberId)
        {
            using (var context = Context)
            {
                var facture = context.CallCenterFactures
                    .Where(f => f.MemberId == memberId && f.IsDeleted == false).OrderByDescending(f => f.Id).FirstOrDefault();
                if (facture == null)
                    return 0;

                return facture.Id;
            }
        }
    }

    internal class CallCenterFactureStatusRepository : GenericEntityRepository<Model.CallCenterFactureStatus, CallCenterContext>, ICallCenterFactureStatusRepository
    {

    }

    internal class CallCenterIncomingMessageRepository : GenericEntityRepository<Model.CallCenterIncomingMessage, CallCenterContext>, ICallCenterIncomingMessageRepository
    {

    }

    internal class CallCenterMessageRepository : GenericEntityRepository<Model.CallCenterMessage, CallCenterContext>, ICallCenterMessageRepository
    {
        /// <summary>
        /// Returns the oldest unsent message for the branch, meaning the one with the lowest Id, or
        /// null when every message for that branch has been sent. FirstOrDefault runs the query
        /// before the context is disposed, so the returned message is already loaded.
        /// </summary>
        public Model.CallCenterMessage GetFirstNotSentMessage(int branchId)
        {
            using (var context = Context)
            {
                return context.CallCenterMessages.Where(m => m.BranchId == branchId && m.IsSentSuccessfull == false).OrderBy(m => m.Id).FirstOrDefault();
            }
        }

        /// <summary>
        /// Does the same as the branch overload, but across all branches.
        /// </summary>
        public Model.CallCenterMessage GetFirstNotSentMessage()
        {
            using (var context = Context)
            {
                return context.CallCenterMessages.Where(m => m.IsSentSuccessfull == false).OrderBy(m => m.Id).FirstOrDefault();
            }
        }
    }

    internal class CallCenterMessageTypeRepository : GenericEntityRepository<Model.CallCenterMessageType, CallCenterContext>, ICallCenterMessageTypeRepository
    {

    }

    internal class CallCenterPendingTypeRepository : GenericEntityRepository<Model.CallCenterPendingType, CallCenterContext>, ICallCenterPendingTypeRepository
    {

    }

    internal class CallCenterRejectReasonRepository : GenericEntityRepository<Model.CallCenterRejectReason, CallCenterContext>, ICallCenterRejectReasonRepository
    {

    }
}
