/*
 * Defines a named group of wares, joined to them through WareGroupWare rows held in a set that the
 * constructor creates empty. Id has no attributes and serves as key by the Id naming convention;
 * Equals compares Id only. Name is capped at 200 characters and Descriptions at 500.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Zennenex.POS.Model.LegacyInventory.EntityModels
{
    public class WareGroup:IEquatable<WareGroup>
    {
        public WareGroup()
        {
            WareGroupWares = new HashSet<WareGroupWare>();
        }

        public int Id { get; set;}
        
        [Column("Name")]
        [StringLength(200)]
        public string Name { get; set; }

        [Column("Descriptions")]
        [StringLength(500)]
        public string Descriptions { get; set; }

        public virtual ICollection<WareGroupWare> WareGroupWares { get; set; }

        public bool Equals(WareGroup other)
        {
            return this.Id == other.Id;
        }
    }
}
