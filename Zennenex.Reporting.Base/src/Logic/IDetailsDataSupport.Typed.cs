using System;
using System.Collections.Generic;

namespace Zennenex.Reporting.Base.Logic
{
    /// <summary>
    /// IDetailsDataSupport Interface
    /// 
    /// To retrieve details data in any report controller (Report controller class must inherit this interface)
    /// 
    /// </summary>
    /// <typeparam name="TDetailsData"></typeparam> : Type of object which details data method return list of it
    public interface IDetailsDataSupport<TDetailsData>
    {
        /// <summary>
        /// Null for either bound means that side of the date range is not given; the result is a
        /// list of detail rows.
        /// </summary>
        List<TDetailsData> GetDetailsData(DateTime? fDate = null, DateTime? tDate = null);

    }
}
