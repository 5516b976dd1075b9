/*
 * Joins a default action to a console action as one step, with its own ActionIndex and IsAsk
 * values kept apart from those on the console action.
 */
namespace Zennenex.POS.Entity
{
    public partial class ConsoleDefaultActionStep
    {
        public int StepID { get; set; }
        public int ActionID { get; set; }
        public int DefaultActionID { get; set; }
        public int ActionIndex { get; set; }
        public bool IsAsk { get; set; }
    
        public virtual ConsoleAction ConsoleAction { get; set; }
        public virtual ConsoleDefaultAction ConsoleDefaultAction { get; set; }
    }
}
