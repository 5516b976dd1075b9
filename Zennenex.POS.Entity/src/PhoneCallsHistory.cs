/*
 * One logged phone call: device, line, number, status code, time, duration in seconds and an
 * optional user.
 */
using System;

namespace Zennenex.POS.Entity;

public class PhoneCallsHistory
{
    public int Id { get; set; }

    public int DeviceId { get; set; }

    public int LineNumber { get; set; }

    public string PhoneNumber { get; set; }

    public int CallStatus { get; set; }

    public DateTime CallDateTime { get; set; }

    /// <summary>
    /// مدت محاوره
    /// </summary>
    public int CallDurationSeconds { get; set; }

    /// <summary>
    /// Nullable, so a call can be logged without a user.
    /// </summary>
    public int? UserId { get; set; }
}
