/*
 * Event data that pairs an online order with the kind of table change reported for it.
 */
using Zennenex.POS.Online.Lorviro.Models;
using System;
using TableDependency.SqlClient.Base.Enums;

namespace Zennenex.POS.BusinessLogic.Console.Online
{
    public class OnlineEventArgs:EventArgs
    {
        public OnlineOrder OnlineOrder { get; set; }
        public ChangeType ChangeType { get; set; }
    }
}
