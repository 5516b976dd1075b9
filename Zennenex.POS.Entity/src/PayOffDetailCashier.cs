/*
 * One payment amount within a cashier pay-off record, tagged by payment type and optionally by
 * bank POS or company card.
 */
namespace Zennenex.POS.Entity;

public class PayOffDetailCashier
{
    public int Id { get; set; }

    public int? Amount { get; set; }

    public int? BankId { get; set; }

    public int? CompanyCardId { get; set; }

    public byte? PaymentType { get; set; }

    public int? PayOffInfoCashierId { get; set; }

    public virtual BANK_POS BANK_POS { get; set; }

    public virtual COMPANY_CARD COMPANY_CARD { get; set; }

    public virtual PayOffInfoCashier PayOffInfoCashier { get; set; }
}
