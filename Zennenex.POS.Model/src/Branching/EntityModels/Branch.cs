using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Zennenex.POS.Model.ModelBase;

namespace Zennenex.POS.Model.Branching.EntityModels
{
    /// <summary>
    /// Row of the Branches table: one branch of the restaurant and the address it is reached at.
    /// </summary>
    [Table("Branches")]
    public class Branch : IBaseEntity
    {
        [Key]
        public int Id { get; set; }
        public string Name { get; set; }
        public string IpAddress { get; set; }
        public string Descriptions { get; set; }
        public bool IsCallCenterClient { get; set; }
    }
}
