using CrystalDecisions.CrystalReports.Engine;

namespace Zennenex.LegacyInventory.UserInterface.WinForms.Report
{
    /// <summary>
    /// The item-request print (Crystal report): its header section holds the text objects that
    /// frmItemRequestReport fills; the rows come from the items data set.
    /// </summary>
    public class ItemRequest : ReportClass
    {
        public ItemRequest()
        {
            var section = new Section { Name = "Section1" };
            foreach (var name in new[] { "TextRestaurantInfo", "TextSerial", "TextcreatedDate", "Textstatus", "TextsendDate", "TextconfirmDate", "TextdeliverDate", "Textdescription" })
                section.ReportObjects.Add(new TextObject { Name = name });
            ReportDefinition.Sections.Add(section);
        }

        public Section Section1
        {
            get { return ReportDefinition.Sections[0]; }
        }
    }
}
