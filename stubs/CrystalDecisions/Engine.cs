// Stands in for SAP Crystal Reports' report engine (CrystalDecisions.CrystalReports.Engine), not served on
// NuGet: a report keeps its data source and its sections' named report objects, whose texts callers set;
// nothing is rendered.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;

namespace CrystalDecisions.CrystalReports.Engine
{
    public partial class ReportDocument : Component
    {
        private readonly ReportDefinition _reportDefinition = new ReportDefinition();

        public ReportDefinition ReportDefinition
        {
            get { return _reportDefinition; }
        }

        /// <summary>The data set last given to the report.</summary>
        public object DataSource { get; private set; }

        public void SetDataSource(DataSet dataSet)
        {
            DataSource = dataSet;
        }
    }

    public class ReportClass : ReportDocument
    {
    }

    public class ReportDefinition
    {
        private readonly List<Section> _sections = new List<Section>();

        public List<Section> Sections
        {
            get { return _sections; }
        }
    }

    public class Section
    {
        private readonly ReportObjects _reportObjects = new ReportObjects();

        public string Name { get; set; }

        public SectionFormat SectionFormat { get; } = new SectionFormat();

        public ReportObjects ReportObjects
        {
            get { return _reportObjects; }
        }
    }

    /// <summary>The objects of a section, found by their names.</summary>
    public class ReportObjects : KeyedCollection<string, ReportObject>
    {
        protected override string GetKeyForItem(ReportObject item)
        {
            return item.Name;
        }
    }

    public abstract class ReportObject
    {
        public string Name { get; set; }
        public int Height { get; set; }
    }

    public class TextObject : ReportObject
    {
        public string Text { get; set; }
        public System.Drawing.Color Color { get; set; }
    }

    public class FieldObject : ReportObject
    {
        public System.Drawing.Color Color { get; set; }
    }

    public class SectionFormat
    {
        public bool EnableSuppress { get; set; }
    }
}
