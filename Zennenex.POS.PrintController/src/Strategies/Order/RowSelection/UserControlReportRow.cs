using Zennenex.POS.PrintController.BaseClasses;

namespace Zennenex.POS.PrintController.Strategies.Order.RowSelection
{
    /// <summary>
    /// Concrete factory handed to the selection strategies for user-control tickets.
    /// </summary>
    public class UserControlReportRowFactory : ReportRowFactory<UserControlReportRow, UserControlReportRowOption>
    {
        public override UserControlReportRow Create(MultiFolderDataSet.FACTURE_CONTAINERRow factureContainerRow, UserControlReportRowOption option)
        {
            return new UserControlReportRow(factureContainerRow, option);
        }
    }

    /// <summary>
    /// A line of a ticket printed on one of the print user controls (PrintOrderUC and its siblings).
    /// </summary>
    public class UserControlReportRow : ReportRow<UserControlReportRowOption>
    {
        public UserControlReportRow(MultiFolderDataSet.FACTURE_CONTAINERRow factureContainerRow, UserControlReportRowOption option) : base(factureContainerRow, option) { }
    }

    /// <summary>
    /// Adds nothing to the Crystal Reports option, so both ticket kinds use the same option fields.
    /// </summary>
    public class UserControlReportRowOption : CrystalReportsReportRowOption
    {
    }

    public class UserControlReportRowOptionFactory : ReportRowOptionFactory<UserControlReportRowOption>
    {
    }

    public class CrystalReportsReportRowOptionFactory : ReportRowOptionFactory<CrystalReportsReportRowOption>
    {
    }
}
