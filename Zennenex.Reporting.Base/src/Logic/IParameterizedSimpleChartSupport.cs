using Zennenex.Reporting.Base.Model;

namespace Zennenex.Reporting.Base.Logic
{
    /// <summary>
    /// IParameterizedSimpleChartSupport Interface
    /// 
    /// This interface used to get parameterized simple chart data of report that Has simple chart
    ///  
    /// </summary>
    public interface IParameterizedSimpleChartSupport
    {
        /// <summary>
        /// Parameters are passed through as given; an empty array is allowed by params.
        /// </summary>
        Chart GetSimpleChartData(params string[] parameters);

        string GetSimpleChartName();
    }
}
