using System.Data;
using System.IO;
using QuadaNo.Container;
using QuadaNo.DataGrids;
using System.Windows.Forms;
using Xunit;

namespace Reporting.Tests
{
    public class XmlDataGridTests
    {
        [Fact]
        public void DataBinding_LoadsFilteredRowsAndRereadsTheFile()
        {
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            var data = new DataSet("accounts");
            var table = data.Tables.Add("element1");
            table.Columns.Add("Name");
            table.Columns.Add("Count", typeof(int));
            table.Rows.Add("1", 5);
            table.Rows.Add("2", 7);
            data.WriteXmlSchema(Path.Combine(dir, "s.xsd"));
            data.WriteXml(Path.Combine(dir, "account.xml"));

            var grid = new XmlDataGrid
            {
                XmlSchemaFileName = Path.Combine(dir, "s.xsd"),
                XmlFileName = Path.Combine(dir, "account.xml"),
                DataMember = "element1",
                XmlDataFilter = "Name = '1'",
            };
            grid.DataBinding();
            var shown = grid.dataGrid.BindingContext[grid.dataGrid.DataSource, grid.dataGrid.DataMember];
            Assert.Equal(1, shown.Count);
            Assert.Equal(5, ((DataRowView)shown.Current)["Count"]);
            var loaded = ((DataRowView)shown.Current).Row.Table;
            Assert.Equal(2, loaded.Rows.Count);

            loaded.Rows[0]["Count"] = 9;
            grid.DataBinding();
            Assert.Equal(5, loaded.Rows[0]["Count"]);
        }

        [Fact]
        public void DataBinding_RereadsTheFileOfASchemaWithARelation()
        {
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            var data = new DataSet("accounts");
            var table = data.Tables.Add("element1");
            table.Columns.Add("Name");
            table.Columns.Add("Count", typeof(int));
            var lines = data.Tables.Add("line");
            lines.Columns.Add("Name");
            data.Relations.Add("element1_line", table.Columns["Name"], lines.Columns["Name"]);
            table.Rows.Add("1", 5);
            data.WriteXmlSchema(Path.Combine(dir, "s.xsd"));
            data.WriteXml(Path.Combine(dir, "account.xml"));

            var grid = new XmlDataGrid { XmlSchemaFileName = Path.Combine(dir, "s.xsd"), XmlFileName = Path.Combine(dir, "account.xml"), DataMember = "element1" };
            var schemaFailed = false;
            grid.XmlSchemaFileNot += (s, e) => schemaFailed = true;
            grid.DataBinding();
            var loaded = ((DataRowView)grid.dataGrid.BindingContext[grid.dataGrid.DataSource, grid.dataGrid.DataMember].Current).Row.Table;
            loaded.Rows[0]["Count"] = 9;
            grid.DataBinding();
            Assert.False(schemaFailed);
            Assert.Equal(5, loaded.Rows[0]["Count"]);
        }

        [Fact]
        public void DataBinding_ReportsADataFileThatCannotBeRead()
        {
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            var data = new DataSet("accounts");
            data.Tables.Add("element1").Columns.Add("Name");
            data.WriteXmlSchema(Path.Combine(dir, "s.xsd"));
            File.WriteAllText(Path.Combine(dir, "account.xml"), "<accounts><element1><Name>1</Name>");

            var grid = new XmlDataGrid { XmlSchemaFileName = Path.Combine(dir, "s.xsd"), XmlFileName = Path.Combine(dir, "account.xml"), DataMember = "element1" };
            var failed = false;
            grid.XmlSchemaFileNot += (s, e) => failed = true;
            grid.DataBinding();
            Assert.True(failed);
            Assert.Null(grid.dataGrid.DataSource);
        }

        [Fact]
        public void SizeablePanelKeepsTheGapOfAWidthTaggedChild()
        {
            var panel = new SizeablePanle { Width = 400 };
            var box = new TextBox { Width = 300, Tag = "W" };
            panel.Controls.Add(box);
            panel.Width = 500;
            panel.Width = 600;
            Assert.Equal(400, box.Width);
        }
    }
}
