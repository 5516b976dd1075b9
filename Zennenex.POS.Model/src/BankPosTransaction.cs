/*
 * Plain data record tying a facture and a bank POS, by their ids, to an integer price, a date and
 * a transaction number.
 */
using System;

namespace Zennenex.POS.Model
{
    public class BankPosTransaction
    {
        public int Id { get; set; }
        public int FactureId { get; set; }
        public int BankPosId { get; set; }
        public int Price { get; set; }
        public DateTime Date { get; set; }
        public string TransactionNumber { get; set; }
    }
}
