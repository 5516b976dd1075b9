/*
 * Names one control center message type and collects the messages of that type, starting with an
 * empty set.
 */
namespace Zennenex.POS.Entity
{
    using System.Collections.Generic;
    
    public partial class ControlCenterMessageTypes
    {
        public ControlCenterMessageTypes()
        {
            this.ControlCenterMessages = new HashSet<ControlCenterMessages>();
        }
    
        public int Id { get; set; }
        public string Name { get; set; }
    
        public virtual ICollection<ControlCenterMessages> ControlCenterMessages { get; set; }
    }
}
