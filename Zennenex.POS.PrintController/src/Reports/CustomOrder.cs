using CrystalDecisions.CrystalReports.Engine;

namespace Zennenex.POS.PrintController
{
    /// <summary>The kitchen ticket of the custom-order layout (CustomOrder.rpt), filled from a MultiFolderDataSet.</summary>
    public class CustomOrder : ReportClass
    {
        public CustomOrder()
        {
            Load("CustomOrder.rpt");
        }
    }
}
