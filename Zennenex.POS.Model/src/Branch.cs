/*
 * Branch is a plain data class for one branch: an Id, a name, an IP address string and free-text
 * descriptions, plus virtual collections of related records. Many other model types here, such as
 * Facture, Member, Ware and Menu, carry a BranchId and a Branch reference of their own. No logic
 * runs beyond the constructor.
 */
using System.Collections.Generic;

namespace Zennenex.POS.Model
{
	public class Branch
	{
		/// <summary>
		/// Every collection starts as an empty HashSet, so related records can be added to a new
		/// Branch without a null check; the public setters can still replace a collection or set it
		/// to null. HashSet drops an item added a second time only when it counts as equal, which
		/// by default means the same instance, so two objects with the same Id can both be held.
		/// </summary>
		public Branch()
		{
			CallCenterFactureLogs = new HashSet<CallCenterFactureLog>();
			Regions = new HashSet<Region>();
			CallCenterMessages = new HashSet<CallCenterMessage>();
			CallCenterFactures = new HashSet<CallCenterFacture>();
			DESCRIPTIONs1 = new HashSet<Description>();
			FACTUREs = new HashSet<Facture>();
			FACTURE_CONTAINER = new HashSet<FactureContainer>();
			FACTURE_CONTAINER_DESCRIPTION = new HashSet<FactureContainerDescription>();
			MEMBERs = new HashSet<Member>();
			MEMBER_INTRODUCTION_METHOD = new HashSet<MemberIntroductionMethod>();
			MEMBER_KIND = new HashSet<MemberKind>();
			MENUs = new HashSet<Menu>();
			REGIONs1 = new HashSet<Region>();
			USER_GROUP = new HashSet<UserGroup>();
			USERS = new HashSet<User>();
			WAREs = new HashSet<Ware>();
			WARE_CATEGORY = new HashSet<WareCategory>();
		}

		public int Id { get; set; }
		public string Name { get; set; }
		public string IpAddress { get; set; }
		public string Descriptions { get; set; }

        public virtual ICollection<CallCenterFactureLog> CallCenterFactureLogs { get; set; }
        /// <summary>
        /// Regions and REGIONs1 are two distinct Region collections, and Region in turn holds two
        /// Branch references, Branch and Branch1; adding a region to one collection does not add it
        /// to the other.
        /// </summary>
        public virtual ICollection<Region> Regions { get; set; }
        public virtual ICollection<CallCenterMessage> CallCenterMessages { get; set; }
        public virtual ICollection<CallCenterFacture> CallCenterFactures { get; set; }

        public virtual ICollection<Description> DESCRIPTIONs1 { get; set; }
        public virtual ICollection<Facture> FACTUREs { get; set; }
        public virtual ICollection<FactureContainer> FACTURE_CONTAINER { get; set; }
        public virtual ICollection<FactureContainerDescription> FACTURE_CONTAINER_DESCRIPTION { get; set; }
        public virtual ICollection<Member> MEMBERs { get; set; }
        public virtual ICollection<MemberIntroductionMethod> MEMBER_INTRODUCTION_METHOD { get; set; }
        public virtual ICollection<MemberKind> MEMBER_KIND { get; set; }
        public virtual ICollection<Menu> MENUs { get; set; }
        public virtual ICollection<Region> REGIONs1 { get; set; }
        public virtual ICollection<UserGroup> USER_GROUP { get; set; }
        public virtual ICollection<User> USERS { get; set; }
        public virtual ICollection<Ware> WAREs { get; set; }
        public virtual ICollection<WareCategory> WARE_CATEGORY { get; set; }
	}
}
