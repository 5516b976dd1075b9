/*
 * Maps a titled default action for one console mode. The action's ordered contents are the
 * ConsoleDefaultActionStep rows that point to it by DefaultActionID.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace Zennenex.POS.Model.Sales.EntityModels
{
    [Table("ConsoleDefaultAction")]
    public class ConsoleDefaultAction

    {
        [Key]
        public int DefaultActionID { get; set; }

        /// <summary>
        /// /{Desktop,DayViwe,CashierForm,Web}
        /// </summary>
        public int ConsoleMode { get; set; }

        public string DefaultActionTitle { get; set; }

        /// <summary>
        /// Nullable, unlike the non-null IsAsk on ConsoleAction and on each step.
        /// </summary>
        public Boolean? IsAsk { get; set; }


        public virtual ICollection<ConsoleDefaultActionStep> ConsoleDefaultActionSteps { get; set; }


    }
}
