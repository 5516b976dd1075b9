/*
 * Holds one description: its text, a whole-number price, an optional ware key, optional branch
 * keys, activity flags and external ids. It also carries navigation properties to its Branches and
 * to the ten kinds of rows that refer to it. DESCRIPTION_ID and DESCRIPTION_PRICE_IN are plain
 * ints, and every other scalar except the strings is Nullable, so readers must handle missing
 * values.
 */
namespace Zennenex.POS.Entity
{
    using System;
    using System.Collections.Generic;
    
    public partial class DESCRIPTION
    {
        /// <summary>
        /// Sets all ten collections to empty HashSets so Add works on a new instance without a null
        /// check; the public setters can still replace them, including with null.
        /// </summary>
        public DESCRIPTION()
        {
            this.CallCenterFactureContainerDescriptions = new HashSet<CallCenterFactureContainerDescriptions>();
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
        /// Nullable, so a description can exist with no ware link at all.
        /// </summary>
        public Nullable<int> WARE_ID { get; set; }
        /// <summary>
        /// Stored as an int, so a price such as 12.5 cannot be held; a new object starts at zero.
        /// </summary>
        public int DESCRIPTION_PRICE_IN { get; set; }
        public Nullable<System.DateTime> DESCRIPTION_LAST_MODIFIED_DT { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> BranchEntityId { get; set; }
        /// <summary>
        /// Tri-state like IsActive below: null is distinct from false, so a filter on == true skips
        /// rows where the flag was never set.
        /// </summary>
        public Nullable<bool> IsDefinedOnServer { get; set; }
        public string ExternalAccountingId { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public Nullable<int> GarnonoId { get; set; }
    
        /// <summary>
        /// A single reference rather than a collection, and the constructor leaves it null.
        /// </summary>
        public virtual Branches Branches { get; set; }
        public virtual ICollection<CallCenterFactureContainerDescriptions> CallCenterFactureContainerDescriptions { get; set; }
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
