using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Zennenex.POS.Model.ModelBase;

namespace Zennenex.POS.Model.ControlCenter.EntityModels
{
    /// <summary>
    /// Row of the ControlCenterMessageTypes table: kind of a control-center message (its id is an UpdatedDataType).
    /// </summary>
    [Table("ControlCenterMessageTypes")]
    public class ControlCenterMessageType : IBaseEntity
    {
        public ControlCenterMessageType()
        {
            ControlCenterMessages = new HashSet<ControlCenterMessage>();
        }

        [Key]
        public int Id { get; set; }
        public string Name { get; set; }
        public virtual ICollection<ControlCenterMessage> ControlCenterMessages { get; set; }
    }
}
