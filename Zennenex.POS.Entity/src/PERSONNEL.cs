using System;

namespace Zennenex.POS.Entity;

/// <summary>
/// Personal details of a staff member, keyed by PERSONNEL_ID.
/// </summary>
public class PERSONNEL
{
    public int PERSONNEL_ID { get; set; }

    public string PERSONNEL_NATIONAL_CODE_VC { get; set; }

    /// <summary>
    /// تاریخ تولد
    /// </summary>
    public DateTime? PERSONNEL_BIRTHDATE_DT { get; set; }

    /// <summary>
    /// نام پدر
    /// </summary>
    public string PERSONNEL_FATHER_NAME { get; set; }

    /// <summary>
    /// وضعیت تاهل
    /// </summary>
    public bool? PERSONNEL_MARIAGE_STATUS_BL { get; set; }

    /// <summary>
    /// وضعیت نظام وظیفه
    /// </summary>
    public int? PERSONNEL_MILITARY_STATUS_IN { get; set; }
}
