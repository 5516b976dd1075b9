using CrystalDecisions.CrystalReports.Engine;

namespace Zennenex.POS.PrintController
{
    /// <summary>The unpaid-invoices report (FactureUnpaidReport.rpt), filled from a FactureUnpaidDataSet.</summary>
    public class FactureUnpaidReport : ReportClass
    {
        public FactureUnpaidReport()
        {
            Load("FactureUnpaidReport.rpt");
            ReportDefinition.Sections.Add(new Section { Name = "Section2" });
        }

        public Section Section2
        {
            get { return ReportDefinition.Sections[0]; }
        }
    }
}
