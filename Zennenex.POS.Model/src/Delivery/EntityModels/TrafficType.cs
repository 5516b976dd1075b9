using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Zennenex.POS.Model.ModelBase;

namespace Zennenex.POS.Model.Delivery.EntityModels
{
    /// <summary>
    /// Row of the ENTER_EXIT_TYPE table: whether a driver traffic is a going out or a coming back.
    /// </summary>
    [Table("ENTER_EXIT_TYPE")]
    public class TrafficType : IBaseEntity
    {
        [Key]
        [Column("ENTER_EXIT_TYPE_ID")]
        public int Id { get; set; }
        [Column("ENTER_EXIT_NAME_VC")]
        public string Name { get; set; }
    }
}
