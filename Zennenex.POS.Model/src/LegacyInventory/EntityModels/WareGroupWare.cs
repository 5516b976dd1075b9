/*
 * Join row placing one ware in one ware group; Equals needs both Id and WareId to match.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;


namespace Zennenex.POS.Model.LegacyInventory.EntityModels
{
    public class WareGroupWare : IEquatable<WareGroupWare>
    {
        public int Id { get; set; }
        /// <summary>
        /// The mapped column is spelled WareGruopId, and the attribute keeps that spelling apart
        /// from the property name.
        /// </summary>
        [Column("WareGruopId")]
        public int WareGroupId { get; set; }
        public int WareId { get; set; }

        public virtual WareGroup WareGroup { get; set; }
        public virtual Ware Ware { get; set; }

        public bool Equals(WareGroupWare other)
        {
            return this.Id == other.Id && this.WareId == other.WareId;
        }
    }
}
