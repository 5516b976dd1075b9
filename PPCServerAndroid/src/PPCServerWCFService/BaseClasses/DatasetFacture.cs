using System;
using System.Data;
using System.Linq;

namespace PPCServerWCFService.BaseClasses
{
    /// <summary>
    /// A facture (order) with its rows and their selected descriptions, as handhelds send and read it,
    /// and the summary a save returns.
    /// </summary>
    public class DatasetFacture : DataSet
    {
        public DatasetFacture()
        {
            // The tables must be in the dataset before the relations below are built from their
            // columns.
            Tables.Add(FACTURE);
            Tables.Add(FACTURE_CONTAINER);
            Tables.Add(FACTURE_CONTAINER_DESCRIPTION);
            Tables.Add(FactureSummary);
            // This also puts a unique constraint on FACTURE.FACTURE_ID and a foreign key on
            // FACTURE_CONTAINER.FACTURE_ID. A container row can be added only after a FACTURE row
            // with the same FACTURE_ID.
            Relations.Add("FK_FACTURE_FACTURE_CONTAINER", FACTURE.Columns["FACTURE_ID"], FACTURE_CONTAINER.Columns["FACTURE_ID"]);
            // Likewise, FACTURE_CONTAINER_ID must be unique, and a description row needs its
            // container already in the table.
            Relations.Add("FK_FACTURE_CONTAINER_FACTURE_CONTAINER_DESCRIPTION", FACTURE_CONTAINER.Columns["FACTURE_CONTAINER_ID"], FACTURE_CONTAINER_DESCRIPTION.Columns["FACTURE_CONTAINER_ID"]);
        }

        public FACTUREDataTable FACTURE { get; } = new FACTUREDataTable();
        public FACTURE_CONTAINERDataTable FACTURE_CONTAINER { get; } = new FACTURE_CONTAINERDataTable();
        public FACTURE_CONTAINER_DESCRIPTIONDataTable FACTURE_CONTAINER_DESCRIPTION { get; } = new FACTURE_CONTAINER_DESCRIPTIONDataTable();
        public FactureSummaryDataTable FactureSummary { get; } = new FactureSummaryDataTable();

        public class FACTUREDataTable : TypedTable<FACTURERow>
        {
            /// <summary>
            /// MEMBER_ID comes last, and AddFACTURERow passes one value fewer than there are
            /// columns. That leaves MEMBER_ID DBNull, so readers check IsNull before using the
            /// MEMBER_ID property.
            /// </summary>
            public FACTUREDataTable() : base("FACTURE", "FACTURE_ID", typeof(int), "FACTURE_DESCRIPTION_VC", typeof(string), "FACTURE_OUTPUT_ID", typeof(int), "USERS_ID", typeof(int),
                "FACTURE_DAMPING_IN", typeof(int), "FACTURE_DAMPING_PRICE_IN", typeof(int), "FACTURE_TOTAL_PRICE_IN", typeof(int), "FACTURE_Total_PRINT_NO_IN", typeof(int),
                "SOURCE_TYPE_ID", typeof(int), "FACTURE_TIMEDATE_DT", typeof(DateTime), "Facture_kitchenDescription_VC", typeof(string), "GuestCount", typeof(int),
                "FactureOutputState", typeof(int), "FACTURE_SERVICE_KIND_IN", typeof(int), "RowRevision", typeof(byte[]), "MEMBER_ID", typeof(int))
            {
                // Passing null fills FACTURE_ID with a local 0, 1, 2 and so on. ToFacture
                // overwrites it with the stored invoice's id.
                Columns["FACTURE_ID"].AutoIncrement = true;
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new FACTURERow(builder); }

            public FACTURERow AddFACTURERow(string description, int factureOutputId, int userId, int damping, int dampingPrice, int totalPrice, int totalPrintNo, int sourceTypeId,
                DateTime timeDate, string kitchenDescription, int guestCount, int factureOutputState, int serviceKind, byte[] rowRevision)
            {
                // The null is for FACTURE_ID, which AutoIncrement fills.
                return AddRowOf(null, description, factureOutputId, userId, damping, dampingPrice, totalPrice, totalPrintNo, sourceTypeId, timeDate, kitchenDescription,
                    guestCount, factureOutputState, serviceKind, rowRevision);
            }
        }

        public class FACTURE_CONTAINERDataTable : TypedTable<FACTURE_CONTAINERRow>
        {
            public FACTURE_CONTAINERDataTable() : base("FACTURE_CONTAINER", "FACTURE_CONTAINER_ID", typeof(int), "FACTURE_ID", typeof(int), "FACTURE_CONTAINER_ROW", typeof(int),
                "WARE_ID", typeof(int), "FACTURE_CONTAINER_WARE_QUANTITY_VC", typeof(double), "FACTURE_CONTAINER_WARE_PRICE_IN", typeof(int), "FACTURE_CONTAINER_DESCRIPTION_VC", typeof(string))
            {
                // NewFACTURE_CONTAINERRow already holds the next local id. ToFacture replaces it
                // with the stored container's id before the row is added.
                Columns["FACTURE_CONTAINER_ID"].AutoIncrement = true;
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new FACTURE_CONTAINERRow(builder); }

            /// <summary>
            /// The row stays detached until AddFACTURE_CONTAINERRow. Set FACTURE_ID first, because
            /// the relation checks it when the row is added.
            /// </summary>
            public FACTURE_CONTAINERRow NewFACTURE_CONTAINERRow() { return (FACTURE_CONTAINERRow)NewRow(); }

            public void AddFACTURE_CONTAINERRow(FACTURE_CONTAINERRow row) { Rows.Add(row); }
        }

        public class FACTURE_CONTAINER_DESCRIPTIONDataTable : TypedTable<FACTURE_CONTAINER_DESCRIPTIONRow>
        {
            /// <summary>
            /// There is no key here, so a container can carry the same DESCRIPTION_ID more than
            /// once.
            /// </summary>
            public FACTURE_CONTAINER_DESCRIPTIONDataTable() : base("FACTURE_CONTAINER_DESCRIPTION", "FACTURE_CONTAINER_ID", typeof(int), "DESCRIPTION_ID", typeof(int)) { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new FACTURE_CONTAINER_DESCRIPTIONRow(builder); }

            public FACTURE_CONTAINER_DESCRIPTIONRow AddFACTURE_CONTAINER_DESCRIPTIONRow(FACTURE_CONTAINERRow parent, int descriptionId)
            {
                // This copies the parent's id now, so the parent must already hold its final
                // FACTURE_CONTAINER_ID.
                return AddRowOf(parent.FACTURE_CONTAINER_ID, descriptionId);
            }
        }

        public class FactureSummaryDataTable : TypedTable<FactureSummaryRow>
        {
            /// <summary>
            /// A save returns one row. A refused save has IsSuccessful false, TotalPrice 0 and a
            /// null RowRevision.
            /// </summary>
            public FactureSummaryDataTable() : base("FactureSummary", "IsSuccessful", typeof(bool), "FactureId", typeof(int), "TotalPrice", typeof(int),
                "CreateDate", typeof(DateTime), "RowRevision", typeof(byte[])) { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new FactureSummaryRow(builder); }

            public FactureSummaryRow AddFactureSummaryRow(bool isSuccessful, int factureId, int totalPrice, DateTime createDate, byte[] rowRevision)
            {
                return AddRowOf(isSuccessful, factureId, totalPrice, createDate, rowRevision);
            }
        }

        public class FACTURERow : DataRow
        {
            internal FACTURERow(DataRowBuilder builder) : base(builder) { }

            public int FACTURE_ID { get { return (int)this["FACTURE_ID"]; } set { this["FACTURE_ID"] = value; } }
            public string FACTURE_DESCRIPTION_VC { get { return this["FACTURE_DESCRIPTION_VC"] as string; } set { this["FACTURE_DESCRIPTION_VC"] = value; } }
            public int FACTURE_OUTPUT_ID { get { return (int)this["FACTURE_OUTPUT_ID"]; } set { this["FACTURE_OUTPUT_ID"] = value; } }
            public int USERS_ID { get { return (int)this["USERS_ID"]; } set { this["USERS_ID"] = value; } }
            public int FACTURE_DAMPING_IN { get { return (int)this["FACTURE_DAMPING_IN"]; } set { this["FACTURE_DAMPING_IN"] = value; } }
            public int FACTURE_DAMPING_PRICE_IN { get { return (int)this["FACTURE_DAMPING_PRICE_IN"]; } set { this["FACTURE_DAMPING_PRICE_IN"] = value; } }
            public int FACTURE_TOTAL_PRICE_IN { get { return (int)this["FACTURE_TOTAL_PRICE_IN"]; } set { this["FACTURE_TOTAL_PRICE_IN"] = value; } }
            public int FACTURE_Total_PRINT_NO_IN { get { return (int)this["FACTURE_Total_PRINT_NO_IN"]; } set { this["FACTURE_Total_PRINT_NO_IN"] = value; } }
            public int SOURCE_TYPE_ID { get { return (int)this["SOURCE_TYPE_ID"]; } set { this["SOURCE_TYPE_ID"] = value; } }
            public DateTime FACTURE_TIMEDATE_DT { get { return (DateTime)this["FACTURE_TIMEDATE_DT"]; } set { this["FACTURE_TIMEDATE_DT"] = value; } }
            public string Facture_kitchenDescription_VC { get { return this["Facture_kitchenDescription_VC"] as string; } set { this["Facture_kitchenDescription_VC"] = value; } }
            public int GuestCount { get { return (int)this["GuestCount"]; } set { this["GuestCount"] = value; } }
            public int FactureOutputState { get { return (int)this["FactureOutputState"]; } set { this["FactureOutputState"] = value; } }
            /// <summary>
            /// DBNull reads as null. A null version makes the row-version check in
            /// SaveFactureForNewConsole pass.
            /// </summary>
            public byte[] RowRevision { get { return this["RowRevision"] as byte[]; } set { this["RowRevision"] = value; } }
            /// <summary>
            /// The cast throws on the DBNull that AddFACTURERow leaves here, so check
            /// row.IsNull("MEMBER_ID") first.
            /// </summary>
            public int MEMBER_ID { get { return (int)this["MEMBER_ID"]; } set { this["MEMBER_ID"] = value; } }

            /// <summary>
            /// This returns only the containers whose FACTURE_ID equals this row's FACTURE_ID.
            /// </summary>
            public FACTURE_CONTAINERRow[] GetFACTURE_CONTAINERRows() { return GetChildRows("FK_FACTURE_FACTURE_CONTAINER").Cast<FACTURE_CONTAINERRow>().ToArray(); }
        }

        public class FACTURE_CONTAINERRow : DataRow
        {
            internal FACTURE_CONTAINERRow(DataRowBuilder builder) : base(builder) { }

            public int FACTURE_CONTAINER_ID { get { return (int)this["FACTURE_CONTAINER_ID"]; } set { this["FACTURE_CONTAINER_ID"] = value; } }
            public int FACTURE_ID { get { return (int)this["FACTURE_ID"]; } set { this["FACTURE_ID"] = value; } }
            public int FACTURE_CONTAINER_ROW { get { return (int)this["FACTURE_CONTAINER_ROW"]; } set { this["FACTURE_CONTAINER_ROW"] = value; } }
            public int WARE_ID { get { return (int)this["WARE_ID"]; } set { this["WARE_ID"] = value; } }
            /// <summary>
            /// The quantity is a double, so fractional amounts pass through.
            /// </summary>
            public double FACTURE_CONTAINER_WARE_QUANTITY_VC { get { return (double)this["FACTURE_CONTAINER_WARE_QUANTITY_VC"]; } set { this["FACTURE_CONTAINER_WARE_QUANTITY_VC"] = value; } }
            public int FACTURE_CONTAINER_WARE_PRICE_IN { get { return (int)this["FACTURE_CONTAINER_WARE_PRICE_IN"]; } set { this["FACTURE_CONTAINER_WARE_PRICE_IN"] = value; } }
            public string FACTURE_CONTAINER_DESCRIPTION_VC { get { return this["FACTURE_CONTAINER_DESCRIPTION_VC"] as string; } set { this["FACTURE_CONTAINER_DESCRIPTION_VC"] = value; } }

            public FACTURE_CONTAINER_DESCRIPTIONRow[] GetFACTURE_CONTAINER_DESCRIPTIONRows()
            {
                return GetChildRows("FK_FACTURE_CONTAINER_FACTURE_CONTAINER_DESCRIPTION").Cast<FACTURE_CONTAINER_DESCRIPTIONRow>().ToArray();
            }
        }

        public class FACTURE_CONTAINER_DESCRIPTIONRow : DataRow
        {
            internal FACTURE_CONTAINER_DESCRIPTIONRow(DataRowBuilder builder) : base(builder) { }

            public int DESCRIPTION_ID { get { return (int)this["DESCRIPTION_ID"]; } set { this["DESCRIPTION_ID"] = value; } }
        }

        public class FactureSummaryRow : DataRow
        {
            internal FactureSummaryRow(DataRowBuilder builder) : base(builder) { }

            public byte[] RowRevision { get { return this["RowRevision"] as byte[]; } set { this["RowRevision"] = value; } }
        }
    }

    /// <summary>
    /// A facture as the service reads it: the facture dataset and its member.
    /// </summary>
    public class Facture
    {
        /// <summary>
        /// This stays null, like DataSetMember, when ToFacture finds no invoice.
        /// </summary>
        public DatasetFacture DatasetFacture { get; set; }

        public DataSetMember DataSetMember { get; set; }
    }
}
