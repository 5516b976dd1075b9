/*
 * Defines a description with a price, optionally bound to a ware by id. It gathers every record
 * that uses it in nine collections, all created empty: facture lines and their last versions,
 * formulas, kitchen monitor data, online and temporary order details, temporary facture lines, and
 * ware and ware category links. It also keeps branch ids and a flag for whether it was defined on
 * the server.
 */
namespace Zennenex.POS.Data.DataModel
{
    using System;
    using System.Collections.Generic;
    
    public class DESCRIPTION
    {
        public DESCRIPTION()
        {
            this.FACTURE_CONTAINER_DESCRIPTION_LAST_VERSION = new HashSet<FACTURE_CONTAINER_DESCRIPTION_LAST_VERSION>();
            this.DESCRIPTION_FORMULA = new HashSet<DESCRIPTION_FORMULA>();
            this.FACTURE_CONTAINER_DESCRIPTION = new HashSet<FACTURE_CONTAINER_DESCRIPTION>();
            this.KITCHEN_MONITOR_DATA = new HashSet<KITCHEN_MONITOR_DATA>();
            this.OnlineOrderDetailDescription = new HashSet<OnlineOrderDetailDescription>();
            this.TempFactureContainerDescriptions = new HashSet<TempFactureContainerDescriptions>();
            this.TempOrderItemDescription = new HashSet<TempOrderItemDescription>();
            this.WARE_CATEGORY_DESCRIPTION = new HashSet<WARE_CATEGORY_DESCRIPTION>();
            this.WARE_DESCRIPTION = new HashSet<WARE_DESCRIPTION>();
        }
    
        public int DESCRIPTION_ID { get; set; }
        public string DESCRIPTION_VC { get; set; }
        /// <summary>
        /// Only the id is kept, since the class has no WARE reference, and null leaves the
        /// description unbound to any ware.
        /// </summary>
        public Nullable<int> WARE_ID { get; set; }
        /// <summary>
        /// This is not nullable, so every description has a whole-number price, which is 0 if never
        /// set.
        /// </summary>
        public int DESCRIPTION_PRICE_IN { get; set; }
        public Nullable<System.DateTime> DESCRIPTION_LAST_MODIFIED_DT { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> BranchEntityId { get; set; }
        public Nullable<bool> IsDefinedOnServer { get; set; }
        /// <summary>
        /// External ids are stored apart from the local key; ExternalAccountingId is a string and
        /// GarnonoId is an int.
        /// </summary>
        public string ExternalAccountingId { get; set; }
        /// <summary>
        /// This has three states, so code that treats only true as active will skip rows where this
        /// is null.
        /// </summary>
        public Nullable<bool> IsActive { get; set; }
        public Nullable<int> GarnonoId { get; set; }
    
        public virtual Branches Branches { get; set; }
        public virtual ICollection<FACTURE_CONTAINER_DESCRIPTION_LAST_VERSION> FACTURE_CONTAINER_DESCRIPTION_LAST_VERSION { get; set; }
        public virtual ICollection<DESCRIPTION_FORMULA> DESCRIPTION_FORMULA { get; set; }
        public virtual ICollection<FACTURE_CONTAINER_DESCRIPTION> FACTURE_CONTAINER_DESCRIPTION { get; set; }
        public virtual ICollection<KITCHEN_MONITOR_DATA> KITCHEN_MONITOR_DATA { get; set; }
        public virtual ICollection<OnlineOrderDetailDescription> OnlineOrderDetailDescription { get; set; }
        public virtual ICollection<TempFactureContainerDescriptions> TempFactureContainerDescriptions { get; set; }
        public virtual ICollection<TempOrderItemDescription> TempOrderItemDescription { get; set; }
        public virtual ICollection<WARE_CATEGORY_DESCRIPTION> WARE_CATEGORY_DESCRIPTION { get; set; }
        public virtual ICollection<WARE_DESCRIPTION> WARE_DESCRIPTION { get; set; }
    }
}
