/*
 * Joins one ConsoleAction to one ConsoleDefaultAction, holding both ids as required ints.
 */
namespace Zennenex.POS.Data.DataModel
{
    public class ConsoleDefaultActionStep
    {
        public int StepID { get; set; }
        public int ActionID { get; set; }
        public int DefaultActionID { get; set; }
        /// <summary>
        /// The step has its own ActionIndex and IsAsk, which can differ from the same-named values
        /// on the ConsoleAction it points to.
        /// </summary>
        public int ActionIndex { get; set; }
        public bool IsAsk { get; set; }
    
        public virtual ConsoleAction ConsoleAction { get; set; }
        public virtual ConsoleDefaultAction ConsoleDefaultAction { get; set; }
    }
}
