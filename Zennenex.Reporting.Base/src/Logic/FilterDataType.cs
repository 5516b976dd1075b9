using System;

namespace Zennenex.Reporting.Base.Logic
{
    /// <summary>
    /// Indicates the type of filter data
    /// </summary>
    public enum FilterDataType
    {
        /// <summary>
        /// Determines a period of date
        /// </summary>
        DatePeriod,

        /// <summary>
        /// Determines a daily date
        /// </summary>
        Date,

        /// <summary>
        /// Determines a time part of a date
        /// </summary>
        Time,

        /// <summary>
        /// Determines a singular date and time
        /// </summary>
        DateTime,

        /// <summary>
        /// Determines a whole number
        /// </summary>
        WholeNumber,

        /// <summary>
        /// Determines a float number
        /// </summary>
        FloatNumber,

        /// <summary>
        /// Determines referencial data source
        /// </summary>
        ReferencialChoice,

        /// <summary>
        /// Determines a static data source
        /// </summary>
        StaticChoice
    }
}
