/*
 * Maps a row of the CURRENCY table holding a currency's title, an integer rate and a date. Clone
 * copies all four mapped values, and equality compares Id alone.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zennenex.POS.Model.LegacyInventory.EntityModels
{
    [Table("CURRENCY")]
    public class Currency : IEquatable<Currency>, ICloneable
    {
        [Column("CURRENCY_ID")]
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Stored as an int, so a rate cannot hold fractional values.
        /// </summary>
        [Column("CURRENCY_RATE")]
        public int Rate { get; set; }

        [Column("CURRENCY_TITLE")]
        public string Title { get; set; }

        [Column("CURRENCY_DATE")]
        public DateTime Date { get; set; }

        /// <summary>
        /// Every property is a value type or a string, so the copy shares no mutable state with the
        /// source.
        /// </summary>
        public object Clone()
        {
            return new Currency
            {
                Id = this.Id,
                Rate = this.Rate,
                Title = this.Title,
                Date = this.Date
            };
        }
        public bool Equals(Currency other)
        {
            return this.Id == other.Id;
        }
    }
}
