/*
 * Holds one cause text, optionally tied to an online interface and an ExternalId. IsActive is
 * nullable, so null is a third state.
 */
namespace Zennenex.POS.Entity
{
    using System;
    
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
