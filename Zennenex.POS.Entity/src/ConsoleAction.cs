/*
 * Defines one console action with its message, index, name, ask flag, optional visibility and
 * priority. It also holds the default action steps that reuse it, a collection the constructor
 * starts as an empty set.
 */
namespace Zennenex.POS.Entity
{
    using System;
    using System.Collections.Generic;
    
    public partial class ConsoleAction
    {
        public ConsoleAction()
        {
            this.ConsoleDefaultActionStep = new HashSet<ConsoleDefaultActionStep>();
        }
    
        public int ActionID { get; set; }
        public string Message { get; set; }
        public int ActionIndex { get; set; }
        public bool IsAsk { get; set; }
        public string Name { get; set; }
        public Nullable<bool> IsShow { get; set; }
        public Nullable<int> ActionPriority { get; set; }
    
        public virtual ICollection<ConsoleDefaultActionStep> ConsoleDefaultActionStep { get; set; }
    }
}
