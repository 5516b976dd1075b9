/*
 * Plain entity for one reject cause belonging to an online interface, with an optional external id
 * and an active flag.
 */
using System;

namespace Zennenex.POS.Online.Lorviro.Models
{
    public class OnlineCauseOfReject
    {
        public int Id { get; set; }
        public string Cause { get; set; }
        public Nullable<int> InterfaceId { get; set; }
        public Nullable<int> ExternalId { get; set; }
        public Nullable<bool> IsActive { get; set; }
    
        public virtual OnlineInterface OnlineInterface { get; set; }
    }
}
