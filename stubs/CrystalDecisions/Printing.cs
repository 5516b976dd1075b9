// Stands in for the printing, formula and parameter members of SAP Crystal Reports' ReportDocument: a report
// keeps the file, formulas, parameters and selection it is given and counts the copies sent to a printer;
// nothing is rendered.
using System.Collections.Generic;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    public partial class ReportDocument
    {
        private readonly PrintOptions _printOptions = new PrintOptions();
        private readonly DataDefinition _dataDefinition = new DataDefinition();
        private readonly ExportOptions _exportOptions = new ExportOptions();

        public PrintOptions PrintOptions { get { return _printOptions; } }
        public DataDefinition DataDefinition { get { return _dataDefinition; } }
        public ParameterFields ParameterFields { get; } = new ParameterFields();
        public ExportOptions ExportOptions { get { return _exportOptions; } }
        public string RecordSelectionFormula { get; set; }
        public string FileName { get; private set; }
        public bool IsLoaded { get { return FileName != null; } }

        /// <summary>Copies sent to a printer, by printer name.</summary>
        public List<string> PrintedOn { get; } = new List<string>();

        public void Load(string fileName)
        {
            FileName = fileName;
        }

        public void Refresh()
        {
        }

        public void Close()
        {
        }

        public void Export()
        {
            Export(ExportOptions);
        }

        public void Export(ExportOptions options)
        {
            // Nothing is rendered: a disk export leaves an empty file where the report would be.
            var disk = (options.DestinationOptions ?? options.ExportDestinationOptions) as DiskFileDestinationOptions;
            if (options.ExportDestinationType == ExportDestinationType.DiskFile && disk != null)
                System.IO.File.WriteAllBytes(disk.DiskFileName, new byte[0]);
        }

        public void PrintToPrinter(int nCopies, bool collated, int startPageN, int endPageN)
        {
            for (int i = 0; i < nCopies; i++)
                PrintedOn.Add(PrintOptions.PrinterName);
        }
    }

    public class PrintOptions
    {
        public string PrinterName { get; set; }
        public bool NoPrinter { get; set; }
    }

    public class DataDefinition
    {
        public FormulaFieldDefinitions FormulaFields { get; } = new FormulaFieldDefinitions();
        public ParameterFieldDefinitions ParameterFields { get; } = new ParameterFieldDefinitions();
    }

    public class FormulaFieldDefinition
    {
        public string Name { get; set; }
        public string Text { get; set; }
    }

    public class ParameterFieldDefinition
    {
        public string Name { get; set; }
        public ParameterValues CurrentValues { get; } = new ParameterValues();

        public void ApplyCurrentValues(ParameterValues values)
        {
            if (!ReferenceEquals(values, CurrentValues)) { CurrentValues.Clear(); CurrentValues.AddRange(values); }
        }
    }

    /// <summary>Formula fields by name; a report's fields come from its file, so a name is added when first used.</summary>
    public class FormulaFieldDefinitions
    {
        private readonly Dictionary<string, FormulaFieldDefinition> _fields = new Dictionary<string, FormulaFieldDefinition>();

        public FormulaFieldDefinition this[string name]
        {
            get
            {
                FormulaFieldDefinition field;
                if (!_fields.TryGetValue(name, out field))
                    _fields[name] = field = new FormulaFieldDefinition { Name = name };
                return field;
            }
        }
    }

    /// <summary>Parameter fields by name; added when first used, as with the formula fields.</summary>
    public class ParameterFieldDefinitions
    {
        private readonly Dictionary<string, ParameterFieldDefinition> _fields = new Dictionary<string, ParameterFieldDefinition>();

        public ParameterFieldDefinition this[string name]
        {
            get
            {
                ParameterFieldDefinition field;
                if (!_fields.TryGetValue(name, out field))
                    _fields[name] = field = new ParameterFieldDefinition { Name = name };
                return field;
            }
        }
    }
}
