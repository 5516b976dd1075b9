/*
 * Defines a console action with its message, index, priority and show and ask flags, and collects
 * the steps that use it.
 */
namespace Zennenex.POS.Data.DataModel
{
    using System;
    using System.Collections.Generic;
    
    public class ConsoleAction
    {
        public ConsoleAction()
        {
            this.ConsoleDefaultActionStep = new HashSet<ConsoleDefaultActionStep>();
        }
    
        public int ActionID { get; set; }
        public string Message { get; set; }
        public int ActionIndex { get; set; }
        /// <summary>
        /// This is non-nullable here, unlike IsAsk on ConsoleDefaultAction, which can be null.
        /// </summary>
        public bool IsAsk { get; set; }
        public string Name { get; set; }
        public Nullable<bool> IsShow { get; set; }
        public Nullable<int> ActionPriority { get; set; }
    
        public virtual ICollection<ConsoleDefaultActionStep> ConsoleDefaultActionStep { get; set; }
    }
}
