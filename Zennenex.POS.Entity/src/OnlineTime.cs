/*
 * One time window for an online interface on a given weekday, with its start and end held as
 * strings.
 */
using System;

namespace Zennenex.POS.Entity;

public class OnlineTime
{
    public int Id { get; set; }

    public int? OnlineInterfaceId { get; set; }

    public byte? DayOfWeek { get; set; }

    public string TimeFrom { get; set; }

    public string TimeTo { get; set; }

    public virtual OnlineInterface OnlineInterface { get; set; }
}
