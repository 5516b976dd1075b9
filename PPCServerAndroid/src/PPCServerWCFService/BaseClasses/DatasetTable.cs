using System.Data;
using System.Linq;

namespace PPCServerWCFService.BaseClasses
{
    /// <summary>
    /// Table categories (FACTURE_OUTPUT_KIND) and their tables (FACTURE_OUTPUT).
    /// </summary>
    public class DatasetTable : DataSet
    {
        public DatasetTable()
        {
            // The kind table must be added first, because the relation is built from its column.
            Tables.Add(FACTURE_OUTPUT_KIND);
            Tables.Add(FACTURE_OUTPUT);
            // A FACTURE_OUTPUT row can be added only when its FACTURE_OUTPUT_KIND_ID is already in
            // FACTURE_OUTPUT_KIND. This is why GetTableInfo skips tables of unknown kinds.
            Relations.Add("FK_FACTURE_OUTPUT_KIND_FACTURE_OUTPUT", FACTURE_OUTPUT_KIND.Columns["FACTURE_OUTPUT_KIND_ID"], FACTURE_OUTPUT.Columns["FACTURE_OUTPUT_KIND_ID"]);
        }

        public FACTURE_OUTPUT_KINDDataTable FACTURE_OUTPUT_KIND { get; } = new FACTURE_OUTPUT_KINDDataTable();

        public FACTURE_OUTPUTDataTable FACTURE_OUTPUT { get; } = new FACTURE_OUTPUTDataTable();

        public class FACTURE_OUTPUT_KINDDataTable : TypedTable<FACTURE_OUTPUT_KINDRow>
        {
            public FACTURE_OUTPUT_KINDDataTable() : base("FACTURE_OUTPUT_KIND", "FACTURE_OUTPUT_KIND_ID", typeof(int), "FACTURE_OUTPUT_KIND_NAME_VC", typeof(string)) { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new FACTURE_OUTPUT_KINDRow(builder); }

            public FACTURE_OUTPUT_KINDRow AddFACTURE_OUTPUT_KINDRow(int id, string name) { return AddRowOf(id, name); }
        }

        public class FACTURE_OUTPUTDataTable : TypedTable<FACTURE_OUTPUTRow>
        {
            /// <summary>
            /// FACTURE_OUTPUT_STATUS_IN carries the table's FactureOutputState, the same value
            /// GetTableStatus returns.
            /// </summary>
            public FACTURE_OUTPUTDataTable() : base("FACTURE_OUTPUT", "FACTURE_OUTPUT_ID", typeof(int), "FACTURE_OUTPUT_KIND_ID", typeof(int), "FACTURE_OUTPUT_NAME_VC", typeof(string),
                "FACTURE_OUTPUT_DESCRIPTION_VC", typeof(string), "FACTURE_OUTPUT_STATUS_IN", typeof(int)) { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new FACTURE_OUTPUTRow(builder); }

            public FACTURE_OUTPUTRow AddFACTURE_OUTPUTRow(int id, int kindId, string name, string description, int status) { return AddRowOf(id, kindId, name, description, status); }
        }

        public class FACTURE_OUTPUT_KINDRow : DataRow
        {
            internal FACTURE_OUTPUT_KINDRow(DataRowBuilder builder) : base(builder) { }

            public int FACTURE_OUTPUT_KIND_ID { get { return (int)this["FACTURE_OUTPUT_KIND_ID"]; } set { this["FACTURE_OUTPUT_KIND_ID"] = value; } }
            public string FACTURE_OUTPUT_KIND_NAME_VC { get { return this["FACTURE_OUTPUT_KIND_NAME_VC"] as string; } set { this["FACTURE_OUTPUT_KIND_NAME_VC"] = value; } }

            /// <summary>
            /// This returns the tables of this kind that were added to FACTURE_OUTPUT.
            /// </summary>
            public FACTURE_OUTPUTRow[] GetFACTURE_OUTPUTRows() { return GetChildRows("FK_FACTURE_OUTPUT_KIND_FACTURE_OUTPUT").Cast<FACTURE_OUTPUTRow>().ToArray(); }
        }

        public class FACTURE_OUTPUTRow : DataRow
        {
            internal FACTURE_OUTPUTRow(DataRowBuilder builder) : base(builder) { }

            public int FACTURE_OUTPUT_ID { get { return (int)this["FACTURE_OUTPUT_ID"]; } set { this["FACTURE_OUTPUT_ID"] = value; } }
            public string FACTURE_OUTPUT_NAME_VC { get { return this["FACTURE_OUTPUT_NAME_VC"] as string; } set { this["FACTURE_OUTPUT_NAME_VC"] = value; } }
            public string FACTURE_OUTPUT_DESCRIPTION_VC { get { return this["FACTURE_OUTPUT_DESCRIPTION_VC"] as string; } set { this["FACTURE_OUTPUT_DESCRIPTION_VC"] = value; } }
            public int FACTURE_OUTPUT_STATUS_IN { get { return (int)this["FACTURE_OUTPUT_STATUS_IN"]; } set { this["FACTURE_OUTPUT_STATUS_IN"] = value; } }
        }
    }
}
