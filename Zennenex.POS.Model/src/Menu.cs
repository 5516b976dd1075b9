/*
 * Named menu, optionally tied to a branch, that groups wares through MenuContainer rows; facture
 * rows refer to it, and members use it as their default menu.
 */
using System.Collections.Generic;

namespace Zennenex.POS.Model
{
	public class Menu
	{
		public Menu()
		{
			FactureContainers = new HashSet<FactureContainer>();
			Members = new HashSet<Member>();
			MenuContainers = new HashSet<MenuContainer>();
		}

		public int Id { get; set; }
		public string Name { get; set; }
		public string Descriptions { get; set; }
		public int? BranchId { get; set; }
		public int? BranchEntityId { get; set; }
		public bool? IsDefinedOnServer { get; set; }

		// Relations
		public virtual ICollection<FactureContainer> FactureContainers { get; set; }
		public virtual ICollection<Member> Members { get; set; }
		/// <summary>
		/// MenuContainers starts empty like the other two collections; each MenuContainer carries
		/// its own Price for its ware.
		/// </summary>
		public virtual ICollection<MenuContainer> MenuContainers { get; set; }
		public virtual Branch Branch { get; set; }
	}
}
