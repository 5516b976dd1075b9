/*
 * Join row that places one ConsoleAction inside one ConsoleDefaultAction, with its own index and
 * ask flag for that position.
 */
using System;

using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;



namespace Zennenex.POS.Model.Sales.EntityModels
{
    [Table("ConsoleDefaultActionStep")]
    public class ConsoleDefaultActionStep

    {

        [Key]
        public int StepID { get; set; }

        public int ActionID { get; set; }

        public int DefaultActionID { get; set; }

        /// <summary>
        /// Position within the default action; it is separate from the ActionIndex stored on
        /// ConsoleAction itself.
        /// </summary>
        public int ActionIndex { get; set; }

        public Boolean IsAsk { get; set; }


        public virtual ConsoleAction ConsoleAction { get; set; }

        public virtual ConsoleDefaultAction ConsoleDefaultAction { get; set; }


    }
}
