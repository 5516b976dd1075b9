namespace Zennenex.POS.Model.Accounting.EntityModels
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Maps the CHECK_STATUS table, the states an incoming or outgoing cheque can be in.
    /// </summary>
    [Table("CHECK_STATUS")]
    public class CheckStatus
    {
        [Column("CHECK_STATUS_ID")]
        [Key]
        public int Id { get; set; }
        [Column("CHECK_STATUS_NAME_VC")]
        public string Name { get; set; }
        [Column("CHECK_STATUS_IS_OUTGOING")]
        public bool IsOutgoing { get; set; }
        [Column("CHECK_STATUS_IS_INCOMING")]
        public bool IsIncoming { get; set; }
    }
}
