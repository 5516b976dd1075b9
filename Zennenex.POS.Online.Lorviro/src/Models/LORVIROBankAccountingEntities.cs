/*
 * Entity Framework 6 context that exposes the POS database tables used by online ordering as DbSet
 * properties, among them members and addresses, online orders with their lines and
 * delivery-service copies, wares, categories, images, descriptions, factures, users, settings and
 * regions. Code queries and saves through an instance of this context, which tracks the entities
 * it loads until SaveChanges is called. The model is read from mapping metadata named in the
 * connection string, not built from the classes by convention, so both constructors need a
 * connection string that carries that metadata.
 */
using System.Data.Entity;
using System.Data.Entity.Infrastructure;

namespace Zennenex.POS.Online.Lorviro.Models
{
    public class LORVIROBankAccountingEntities : DbContext
    {
        /// <summary>
        /// Reads the connection string named LORVIROBankAccountingEntities from the application's
        /// configuration file.
        /// </summary>
        public LORVIROBankAccountingEntities()
            : base("name=LORVIROBankAccountingEntities")
        {
        }

        /// <summary>
        /// Passes the argument straight to DbContext, so it may be a full connection string or a
        /// "name=..." reference; either way it must lead to the mapping metadata, or the first
        /// query reaches OnModelCreating and fails.
        /// </summary>
        public LORVIROBankAccountingEntities(string connectionString)
            : base(connectionString)
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // EF calls this only when it would build the model from the classes; throwing here
            // stops it from guessing a model, so the error shows that the connection string lacked
            // the mapping metadata.
            throw new UnintentionalCodeFirstException();
        }

        /// <summary>
        /// DbContext assigns every DbSet property that has a public setter when the context is
        /// constructed, so these are not null on a new instance; being virtual, they can be
        /// overridden by a test double.
        /// </summary>
        public virtual DbSet<MEMBER> MEMBERs { get; set; }
        public virtual DbSet<MEMBER_ADDRESS> MEMBER_ADDRESS { get; set; }
        public virtual DbSet<OnlineCategory> OnlineCategories { get; set; }
        public virtual DbSet<OnlineCauseOfReject> OnlineCauseOfRejects { get; set; }
        public virtual DbSet<OnlineInterface> OnlineInterfaces { get; set; }
        public virtual DbSet<OnlineMenu> OnlineMenus { get; set; }
        public virtual DbSet<OnlineOrder> OnlineOrders { get; set; }
        public virtual DbSet<OnlineOrderDetail> OnlineOrderDetails { get; set; }
        public virtual DbSet<OnlineTime> OnlineTimes { get; set; }
        public virtual DbSet<IMAGE> IMAGES { get; set; }
        public virtual DbSet<WARE> WAREs { get; set; }
        public virtual DbSet<WARE_IMAGES> WARE_IMAGES { get; set; }
        public virtual DbSet<DESCRIPTION> DESCRIPTIONs { get; set; }
        public virtual DbSet<WARE_CATEGORY> WARE_CATEGORY { get; set; }
        public virtual DbSet<WARE_CATEGORY_DESCRIPTION> WARE_CATEGORY_DESCRIPTION { get; set; }
        public virtual DbSet<SETTING> SETTINGS { get; set; }
        public virtual DbSet<REGION> REGIONs { get; set; }
        public virtual DbSet<OnlineOrderDetailDescription> OnlineOrderDetailDescriptions { get; set; }
        public virtual DbSet<MemberPhone> MemberPhones { get; set; }
        public virtual DbSet<OnlineServiceHaftsetare> OnlineServiceHaftsetares { get; set; }
        public virtual DbSet<OnlineMenuShift> OnlineMenuShifts { get; set; }
        public virtual DbSet<OnlineOrdersVelrabex> OnlineOrdersVelrabexs { get; set; }
        public virtual DbSet<OnlineVelrabexAddress> OnlineVelrabexAddresses { get; set; }
        public virtual DbSet<BANK_POS> BANK_POS { get; set; }
        public virtual DbSet<FACTURE> FACTUREs { get; set; }
        public virtual DbSet<FACTURE_CONTAINER> FACTURE_CONTAINER { get; set; }
        public virtual DbSet<USER> USERS { get; set; }
        public virtual DbSet<WARE_DESCRIPTION> WARE_DESCRIPTION { get; set; }
        public virtual DbSet<OnlineVelraBexBiker> OnlineVelraBexBikers { get; set; }
    }
}
