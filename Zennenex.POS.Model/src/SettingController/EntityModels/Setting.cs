/*
 * Maps one SETTINGS row as a required name of up to 50 characters with an optional description.
 * Values are stored as text of up to 1000 characters, so typed settings must be converted by
 * whoever reads them.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Zennenex.POS.Model.SettingController.EntityModels
{
    [Table("SETTINGS")]
    public class Setting
    {

        [Column("SETTING_ID")]
        [Key]
        public int Id { get; set; }

        [Column("SETTING_NAME_VC")]
        [Required]
        [StringLength(50)]
        public string Name { get; set; }

        [Column("SETTING_VALUE_VC")]
        [StringLength(1000)]
        public string Value { get; set; }

        [Column("SETTING_DESCRIPTION_VC")]
        [StringLength(300)]
        public string Descriptions { get; set; }
    }
}
