/*
 * Records one bank POS payment against a facture using plain IDs, with no navigation properties.
 */
namespace Zennenex.POS.Entity
{
    using System;
    
public class BankPosTransactions
{
    public int Id { get; set; }
    public int FactureId { get; set; }
    public int BankPosId { get; set; }
    public int Price { get; set; }
    public System.DateTime Date { get; set; }
    public string TransactionNumber { get; set; }
}
}
