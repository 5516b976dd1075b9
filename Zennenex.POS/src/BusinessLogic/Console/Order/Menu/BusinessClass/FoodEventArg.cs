/*
 * Event data carrying a LegacyInventory ware together with the TableDependency change type that
 * says how it changed.
 */
using System;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using TableDependency.SqlClient.Base.Enums;

namespace Zennenex.POS.BusinessLogic.Console.Order.Menu.BusinessClass
{
    using Ware = Zennenex.POS.Model.LegacyInventory.EntityModels.Ware;
    public class FoodEventArg:EventArgs
    {
        public  Ware  Food { get; set; }
        public ChangeType ChangeType { get; set; }
        
    }
}
