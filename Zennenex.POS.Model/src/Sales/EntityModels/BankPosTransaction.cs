/*
 * Records one payment of a Facture through a BankPos device: an int amount, a time and a required
 * transaction number of up to 50 characters. Id is the key by naming convention.
 */
namespace Zennenex.POS.Model.Sales.EntityModels
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class BankPosTransaction
    {
        public int Id { get; set; }
        public int FactureId { get; set; }
        public int BankPosId { get; set; }
        public int Price { get; set; } 
        public DateTime Date { get; set; }

        /// <summary>
        /// شماره کازتخ
        /// </summary>
        [StringLength(50)]
        [Required]
        public string TransactionNumber { get; set; }



    }
}
