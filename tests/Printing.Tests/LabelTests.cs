using System.IO;
using System.Linq;
using System.Reflection;
using CrystalDecisions.CrystalReports.Engine;
using Xunit;
using Zennenex.POS.PrintController;
using Zennenex.POS.PrintController.BaseClasses;
using Zennenex.POS.PrintController.Strategies;
using Zennenex.POS.SettingController.Business.Services;
using Zennenex.Utility;

namespace Printing.Tests
{
    public class LabelTests
    {
        /// <summary>The label job as the controller runs it; the report it sends is kept for the test.</summary>
        private class LabelJob : LabelPrintStrategy
        {
            public LabelJob(IPrintControllerContext context) : base(context) { }
            public ReportDocument SentReport => Report;
        }

        [Fact]
        public void Label_OneLabelPerUnitOfEachLabelledWareOnTheLabelPrinter()
        {
            // Report templates are read from the installation folder named in App.config.
            Directory.CreateDirectory(CurrentApplicationConfigFileUtility.ZennenexPOSInstallationFolder);
            File.WriteAllText(Path.Combine(CurrentApplicationConfigFileUtility.ZennenexPOSInstallationFolder, "CustomLabel.rpt"), "");
            // Settings as the station loads them: a label printer (config file; its setter and loader also bind WPF's
            // Color, which Mono lacks) and invoice numbers that do not restart daily (settings table, SQL Server).
            typeof(CurrentSettings).GetField("_labelPrinterName", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, "Label1");
            typeof(CurrentSettings).GetField("_isResetFactureDaily", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);

            var ds = new MultiFolderDataSet();
            var member = ds.MEMBER.NewMEMBERRow();
            member.MEMBER_ID = 3;
            member.MEMBER_NAME_VC = "علی";
            ds.MEMBER.AddMEMBERRow(member);
            var facture = ds.FACTURE.NewFACTURERow();
            facture.FACTURE_ID = 50;
            facture.MEMBER_ID = 3;
            ds.FACTURE.AddFACTURERow(facture);
            foreach (var ware in new[] { (10, "چای", true, 2.0), (11, "Rice", false, 1.0) })
            {
                var w = ds.WARE.NewWARERow();
                w.WARE_ID = ware.Item1;
                w.WARE_NAME_VC = ware.Item2;
                w.WARE_DESCRIPTION_VC = "";
                w.WARE_PRINT_LABEL_BL = ware.Item3;
                ds.WARE.AddWARERow(w);
                var c = ds.FACTURE_CONTAINER.NewFACTURE_CONTAINERRow();
                c.FACTURE_CONTAINER_ID = ware.Item1;
                c.WARE_ID = ware.Item1;
                c.FACTURE_CONTAINER_WARE_QUANTITY_VC = ware.Item4;
                c.ALL_DESCRIPTIONS_VC = "";
                ds.FACTURE_CONTAINER.AddFACTURE_CONTAINERRow(c);
            }
            var job = new LabelJob(new PrintControllerContext { MultiFolderDataset = ds, FactureIds = new[] { 50 }.ToList() });

            Assert.True(job.Print());

            var labels = ((PrintLabelDataSet)job.SentReport.DataSource).LABELS.ToArray();
            Assert.Equal(2, labels.Length);
            // Persian yeh is printed as the Arabic one the label font holds.
            Assert.All(labels, l => Assert.Equal("چاي", l.WARE_NAME_VC));
            Assert.All(labels, l => Assert.Equal("علي", l.USER_NAME));
            Assert.Equal(new[] { "Label1" }, job.SentReport.PrintedOn);
        }
    }
}
