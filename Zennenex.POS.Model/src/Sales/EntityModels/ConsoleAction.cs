/*
 * Maps ConsoleAction rows: a message, an index and a priority, with ask and show flags.
 * ConsoleDefaultActionStep rows place each action into default action sequences.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace Zennenex.POS.Model.Sales.EntityModels
{
    [Table("ConsoleAction")]
    public class ConsoleAction


    {



        [Key]
        public int ActionID { get; set; }


        public String Message { get; set; }


        public int ActionIndex { get; set; }

        public Boolean IsAsk { get; set; }


        public Boolean IsShow { get; set; }

        /// <summary>
        /// /for made easy
        /// </summary>
        public string Name { get; set; }


        public int ActionPriority { get; set; }


        /// <summary>
        /// The steps whose ActionID points at this action.
        /// </summary>
        public virtual ICollection<ConsoleDefaultActionStep> ConsoleDefaultActionSteps { get; set; }




    }
}
