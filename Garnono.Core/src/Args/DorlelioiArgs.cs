using System.Collections.Generic;
using Garnono.Core.Models;

namespace Garnono.Core.Args
{
    /// <summary>
    /// The inputs to one synchronisation run between the Zennenex data and Garnono. All values are
    /// set once, in the constructor.
    /// </summary>
    public class DorlelioiArgs
    {
        public DorlelioiArgs(string garnono, int fpid, string zennenex, 
            int topLevelWareCode, int topLevelItemCode,
            IEnumerable<Branch> zennenexBranches, IEnumerable<Models.Menu> zennenexMenus, 
            IEnumerable<ZennenexFood> zennenexWares, IEnumerable<ZennenexDescription> zennenexDescriptions,
            IEnumerable<ZennenexItem> zennenexItems, IEnumerable<ZennenexItemCategory> zennenexItemCategories)
        {
            Garnono = garnono;
            FpId = fpid;
            Zennenex = zennenex;
            TopLevelWareCode = topLevelWareCode;
            TopLevelItemCode = topLevelItemCode;
            ZennenexBranches = zennenexBranches;
            ZennenexMenus = zennenexMenus;
            ZennenexWares = zennenexWares;
            ZennenexDescriptions = zennenexDescriptions;
            ZennenexItems = zennenexItems;
            ZennenexItemCategories = zennenexItemCategories;
        }

        /// <summary>
        /// Garnono admin connection string
        /// </summary>
        public string Garnono { get; private set; }
        /// <summary>
        /// Garnono fiscal period identifier
        /// </summary>
        public int FpId { get; private set; }
        /// <summary>
        /// Zennenex's Garnono connection string
        /// </summary>
        public string Zennenex { get; private set; }
        /// <summary>
        /// Top foods' code at wares' sync
        /// </summary>
        public readonly int TopLevelWareCode;
        /// <summary>
        /// Top items' code at items' sync
        /// </summary>
        public readonly int TopLevelItemCode;
        /// <summary>
        /// Branches as the sale centers of zennenex
        /// </summary>
        public IEnumerable<Branch> ZennenexBranches { get; private set; }
        /// <summary>
        /// Branches' sale menus
        /// </summary>
        public IEnumerable<global::Garnono.Core.Models.Menu> ZennenexMenus { get; private set; }
        /// <summary>
        /// Foods are passed as wares.
        /// </summary>
        public IEnumerable<ZennenexFood> ZennenexWares { get; private set; }
        public IEnumerable<ZennenexDescription> ZennenexDescriptions { get; private set; }
        /// <summary>
        /// Items and their categories.
        /// </summary>
        public IEnumerable<ZennenexItem> ZennenexItems { get; private set; }
        public IEnumerable<ZennenexItemCategory> ZennenexItemCategories { get; private set; }
    }
}
