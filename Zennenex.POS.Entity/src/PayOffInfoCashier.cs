/*
 * A cashier pay-off record for a user over a date range. Its detail collection starts empty, so
 * amounts can be added one per payment row.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Entity;

public class PayOffInfoCashier
{
    public PayOffInfoCashier()
    {
        PayOffDetailCashier = new HashSet<PayOffDetailCashier>();
    }

    public int Id { get; set; }

    public int? UserId { get; set; }

    public DateTime? FromDate { get; set; }

    public DateTime? ToDate { get; set; }

    public virtual ICollection<PayOffDetailCashier> PayOffDetailCashier { get; set; }
}
