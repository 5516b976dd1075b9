/*
 * Names a default sequence of console actions for a console mode and keeps its steps, each
 * pointing at one ConsoleAction, in a set created empty.
 */
namespace Zennenex.POS.Data.DataModel
{
    using System;
    using System.Collections.Generic;
    
    public class ConsoleDefaultAction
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
