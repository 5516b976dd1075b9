/*
 * Defines a titled default action for an optional console mode, built from steps that each point
 * at a console action and carry an ActionIndex; the constructor starts the step set empty.
 */
namespace Zennenex.POS.Entity
{
    using System;
    using System.Collections.Generic;
    
    public partial class ConsoleDefaultAction
    {
        public ConsoleDefaultAction()
        {
            this.ConsoleDefaultActionStep = new HashSet<ConsoleDefaultActionStep>();
        }
    
        public int DefaultActionID { get; set; }
        public Nullable<int> ConsoleMode { get; set; }
        public string DefaultActionTitle { get; set; }
        public Nullable<bool> IsAsk { get; set; }
    
        public virtual ICollection<ConsoleDefaultActionStep> ConsoleDefaultActionStep { get; set; }
    }
}
