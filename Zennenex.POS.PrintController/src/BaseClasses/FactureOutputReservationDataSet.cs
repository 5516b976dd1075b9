// Typed data set the print strategies fill from the POS database and hand to the reports; holds the tables
// and columns the print code reads and writes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace Zennenex.POS.PrintController.BaseClasses
{
    public partial class FactureOutputReservationDataSet : DataSet
    {
        /// <summary>
        /// Created once with the set and never replaced, so a reference taken here is the same
        /// instance the constructor adds to Tables.
        /// </summary>
        public RESERVATIONDataTable RESERVATION { get; } = new RESERVATIONDataTable();
        public RESERVATION_CONTAINERDataTable RESERVATION_CONTAINER { get; } = new RESERVATION_CONTAINERDataTable();
        public RESERVATION_CEREMONY_TYPEDataTable RESERVATION_CEREMONY_TYPE { get; } = new RESERVATION_CEREMONY_TYPEDataTable();

        /// <summary>
        /// Tables must be added before the relation is built, because Relations.Add throws when
        /// either table is not yet in this set. It also throws unless both RESERVATION_ID columns
        /// have the same type, which here is int.
        /// </summary>
        public FactureOutputReservationDataSet()
        {
            DataSetName = "FactureOutputReservationDataSet";
            Tables.Add(RESERVATION);
            Tables.Add(RESERVATION_CONTAINER);
            Tables.Add(RESERVATION_CEREMONY_TYPE);
            // Passing false builds no foreign key constraint. A container row may hold a
            // RESERVATION_ID with no matching reservation, and removing a reservation leaves its
            // lines in place. RESERVATION_CONTAINERRow.RESERVATIONRow looks this relation up by
            // its name string, so a rename must be made there too.
            Relations.Add("RESERVATION_RESERVATION_CONTAINER", RESERVATION.Columns["RESERVATION_ID"], RESERVATION_CONTAINER.Columns["RESERVATION_ID"], false);
        }

        /// <summary>
        /// Reservation header rows, one per RESERVATION_ID. IEnumerable lets foreach and LINQ see
        /// typed rows instead of plain DataRow.
        /// </summary>
        public class RESERVATIONDataTable : DataTable, IEnumerable<RESERVATIONRow>
        {
            public RESERVATIONDataTable() : base("RESERVATION")
            {
                // This column order is the value order AddRESERVATIONRow(params object[]) expects.
                // Inserting or reordering a column shifts every positional caller.
                Columns.Add("RESERVATION_ID", typeof(int));
                Columns.Add("MEMBER_ID", typeof(int));
                Columns.Add("RESERVATION_CEREMONY_TYPE_ID", typeof(int));
                Columns.Add("RESERVATION_GUEST_COUNT_IN", typeof(int));
                Columns.Add("RESERVATION_DATE_DT", typeof(System.DateTime));
                Columns.Add("RESERVATION_DESCRIPTION_VC", typeof(string));
                // The key also makes RESERVATION_ID non-null and unique. Adding a row with no id,
                // or with an id already present, throws. FindByRESERVATION_ID depends on this key.
                PrimaryKey = new[] { Columns["RESERVATION_ID"] };
            }

            /// <summary>
            /// The index follows the order rows were added. An index out of range throws rather
            /// than returning null.
            /// </summary>
            public RESERVATIONRow this[int index] { get { return (RESERVATIONRow)Rows[index]; } }
            public int Count { get { return Rows.Count; } }
            public RESERVATIONRow NewRESERVATIONRow() { return (RESERVATIONRow)NewRow(); }
            /// <summary>
            /// Values go in column order. Any DataRow argument is replaced by its first column, so
            /// a RESERVATIONRow with RESERVATION_ID 7 becomes 7. Missing trailing values stay
            /// DBNull, and more values than columns throws. With no values at all the key is null
            /// and the add throws.
            /// </summary>
            public RESERVATIONRow AddRESERVATIONRow(params object[] values) { for (int i = 0; i < values.Length; i++) { if (values[i] is DataRow) values[i] = ((DataRow)values[i])[0]; } return (RESERVATIONRow)Rows.Add(values); }
            public void AddRESERVATIONRow(RESERVATIONRow row) { Rows.Add(row); }
            /// <summary>
            /// Takes the row out of the table at once rather than marking it Deleted.
            /// </summary>
            public void RemoveRESERVATIONRow(RESERVATIONRow row) { Rows.Remove(row); }
            /// <summary>
            /// Returns null when no row has this id. Check for null before reading fields.
            /// </summary>
            public RESERVATIONRow FindByRESERVATION_ID(int RESERVATION_ID) { return (RESERVATIONRow)Rows.Find(RESERVATION_ID); }
            /// <summary>
            /// These two overrides make NewRow and Rows.Add build RESERVATIONRow instances. Without
            /// them, every cast to RESERVATIONRow in this class would throw.
            /// </summary>
            protected override Type GetRowType() { return typeof(RESERVATIONRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new RESERVATIONRow(builder); }
            public IEnumerator<RESERVATIONRow> GetEnumerator() { foreach (RESERVATIONRow row in Rows) yield return row; }
            IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        }

        /// <summary>
        /// Each getter casts the stored value, so reading a column that holds DBNull throws
        /// InvalidCastException. Call the matching Is...Null first.
        /// </summary>
        public class RESERVATIONRow : DataRow
        {
            internal RESERVATIONRow(DataRowBuilder builder) : base(builder) { }
            public int RESERVATION_ID { get { return (int)this["RESERVATION_ID"]; } set { this["RESERVATION_ID"] = value; } }
            public bool IsRESERVATION_IDNull() { return IsNull("RESERVATION_ID"); }
            /// <summary>
            /// While the row is in the table, the primary key forbids null here, so this throws.
            /// </summary>
            public void SetRESERVATION_IDNull() { this["RESERVATION_ID"] = DBNull.Value; }
            public int MEMBER_ID { get { return (int)this["MEMBER_ID"]; } set { this["MEMBER_ID"] = value; } }
            public bool IsMEMBER_IDNull() { return IsNull("MEMBER_ID"); }
            public void SetMEMBER_IDNull() { this["MEMBER_ID"] = DBNull.Value; }
            public int RESERVATION_CEREMONY_TYPE_ID { get { return (int)this["RESERVATION_CEREMONY_TYPE_ID"]; } set { this["RESERVATION_CEREMONY_TYPE_ID"] = value; } }
            public bool IsRESERVATION_CEREMONY_TYPE_IDNull() { return IsNull("RESERVATION_CEREMONY_TYPE_ID"); }
            public void SetRESERVATION_CEREMONY_TYPE_IDNull() { this["RESERVATION_CEREMONY_TYPE_ID"] = DBNull.Value; }
            public int RESERVATION_GUEST_COUNT_IN { get { return (int)this["RESERVATION_GUEST_COUNT_IN"]; } set { this["RESERVATION_GUEST_COUNT_IN"] = value; } }
            public bool IsRESERVATION_GUEST_COUNT_INNull() { return IsNull("RESERVATION_GUEST_COUNT_IN"); }
            public void SetRESERVATION_GUEST_COUNT_INNull() { this["RESERVATION_GUEST_COUNT_IN"] = DBNull.Value; }
            public System.DateTime RESERVATION_DATE_DT { get { return (System.DateTime)this["RESERVATION_DATE_DT"]; } set { this["RESERVATION_DATE_DT"] = value; } }
            public bool IsRESERVATION_DATE_DTNull() { return IsNull("RESERVATION_DATE_DT"); }
            public void SetRESERVATION_DATE_DTNull() { this["RESERVATION_DATE_DT"] = DBNull.Value; }
            public string RESERVATION_DESCRIPTION_VC { get { return (string)this["RESERVATION_DESCRIPTION_VC"]; } set { this["RESERVATION_DESCRIPTION_VC"] = value; } }
            public bool IsRESERVATION_DESCRIPTION_VCNull() { return IsNull("RESERVATION_DESCRIPTION_VC"); }
            public void SetRESERVATION_DESCRIPTION_VCNull() { this["RESERVATION_DESCRIPTION_VC"] = DBNull.Value; }
        }

        /// <summary>
        /// Reservation lines. There is no primary key, so duplicate rows are allowed and there is
        /// no FindBy method. Reach lines by scanning or by GetChildRows on a reservation.
        /// </summary>
        public class RESERVATION_CONTAINERDataTable : DataTable, IEnumerable<RESERVATION_CONTAINERRow>
        {
            public RESERVATION_CONTAINERDataTable() : base("RESERVATION_CONTAINER")
            {
                Columns.Add("RESERVATION_ID", typeof(int));
                Columns.Add("WARE_ID", typeof(int));
                Columns.Add("MENU_ID", typeof(int));
                // Held as double, so fractional quantities such as 2.5 are kept. The getter
                // returns double.
                Columns.Add("WARE_QUANTITY_VC", typeof(double));
                Columns.Add("WARE_NAME_VC", typeof(string));
                Columns.Add("WARE_DESCRIPTION_VC", typeof(string));
                Columns.Add("RESERVATION_CONTAINER_PRICE_IN", typeof(int));
                Columns.Add("RESERVATION_CONTAINER_ID", typeof(int));
            }

            public RESERVATION_CONTAINERRow this[int index] { get { return (RESERVATION_CONTAINERRow)Rows[index]; } }
            public int Count { get { return Rows.Count; } }
            public RESERVATION_CONTAINERRow NewRESERVATION_CONTAINERRow() { return (RESERVATION_CONTAINERRow)NewRow(); }
            public RESERVATION_CONTAINERRow AddRESERVATION_CONTAINERRow(params object[] values) { for (int i = 0; i < values.Length; i++) { if (values[i] is DataRow) values[i] = ((DataRow)values[i])[0]; } return (RESERVATION_CONTAINERRow)Rows.Add(values); }
            public void AddRESERVATION_CONTAINERRow(RESERVATION_CONTAINERRow row) { Rows.Add(row); }
            public void RemoveRESERVATION_CONTAINERRow(RESERVATION_CONTAINERRow row) { Rows.Remove(row); }
            protected override Type GetRowType() { return typeof(RESERVATION_CONTAINERRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new RESERVATION_CONTAINERRow(builder); }
            public IEnumerator<RESERVATION_CONTAINERRow> GetEnumerator() { foreach (RESERVATION_CONTAINERRow row in Rows) yield return row; }
            IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        }

        public class RESERVATION_CONTAINERRow : DataRow
        {
            internal RESERVATION_CONTAINERRow(DataRowBuilder builder) : base(builder) { }
            public int RESERVATION_ID { get { return (int)this["RESERVATION_ID"]; } set { this["RESERVATION_ID"] = value; } }
            public bool IsRESERVATION_IDNull() { return IsNull("RESERVATION_ID"); }
            public void SetRESERVATION_IDNull() { this["RESERVATION_ID"] = DBNull.Value; }
            public int WARE_ID { get { return (int)this["WARE_ID"]; } set { this["WARE_ID"] = value; } }
            public bool IsWARE_IDNull() { return IsNull("WARE_ID"); }
            public void SetWARE_IDNull() { this["WARE_ID"] = DBNull.Value; }
            public int MENU_ID { get { return (int)this["MENU_ID"]; } set { this["MENU_ID"] = value; } }
            public bool IsMENU_IDNull() { return IsNull("MENU_ID"); }
            public void SetMENU_IDNull() { this["MENU_ID"] = DBNull.Value; }
            public double WARE_QUANTITY_VC { get { return (double)this["WARE_QUANTITY_VC"]; } set { this["WARE_QUANTITY_VC"] = value; } }
            public bool IsWARE_QUANTITY_VCNull() { return IsNull("WARE_QUANTITY_VC"); }
            public void SetWARE_QUANTITY_VCNull() { this["WARE_QUANTITY_VC"] = DBNull.Value; }
            public string WARE_NAME_VC { get { return (string)this["WARE_NAME_VC"]; } set { this["WARE_NAME_VC"] = value; } }
            public bool IsWARE_NAME_VCNull() { return IsNull("WARE_NAME_VC"); }
            public void SetWARE_NAME_VCNull() { this["WARE_NAME_VC"] = DBNull.Value; }
            public string WARE_DESCRIPTION_VC { get { return (string)this["WARE_DESCRIPTION_VC"]; } set { this["WARE_DESCRIPTION_VC"] = value; } }
            public bool IsWARE_DESCRIPTION_VCNull() { return IsNull("WARE_DESCRIPTION_VC"); }
            public void SetWARE_DESCRIPTION_VCNull() { this["WARE_DESCRIPTION_VC"] = DBNull.Value; }
            public int RESERVATION_CONTAINER_PRICE_IN { get { return (int)this["RESERVATION_CONTAINER_PRICE_IN"]; } set { this["RESERVATION_CONTAINER_PRICE_IN"] = value; } }
            public bool IsRESERVATION_CONTAINER_PRICE_INNull() { return IsNull("RESERVATION_CONTAINER_PRICE_IN"); }
            public void SetRESERVATION_CONTAINER_PRICE_INNull() { this["RESERVATION_CONTAINER_PRICE_IN"] = DBNull.Value; }
            public int RESERVATION_CONTAINER_ID { get { return (int)this["RESERVATION_CONTAINER_ID"]; } set { this["RESERVATION_CONTAINER_ID"] = value; } }
            public bool IsRESERVATION_CONTAINER_IDNull() { return IsNull("RESERVATION_CONTAINER_ID"); }
            public void SetRESERVATION_CONTAINER_IDNull() { this["RESERVATION_CONTAINER_ID"] = DBNull.Value; }
            /// <summary>
            /// Returns null when RESERVATION_ID is DBNull or no reservation with that id is in the
            /// set. The relation enforces neither case.
            /// </summary>
            public RESERVATIONRow RESERVATIONRow { get { return (RESERVATIONRow)GetParentRow("RESERVATION_RESERVATION_CONTAINER"); } }
        }

        /// <summary>
        /// There is no relation from RESERVATION, so a reservation's RESERVATION_CEREMONY_TYPE_ID
        /// is resolved with FindByRESERVATION_CEREMONY_TYPE_ID.
        /// </summary>
        public class RESERVATION_CEREMONY_TYPEDataTable : DataTable, IEnumerable<RESERVATION_CEREMONY_TYPERow>
        {
            public RESERVATION_CEREMONY_TYPEDataTable() : base("RESERVATION_CEREMONY_TYPE")
            {
                Columns.Add("RESERVATION_CEREMONY_TYPE_ID", typeof(int));
                Columns.Add("RESERVATION_CEREMONY_TYPE_NAME_VC", typeof(string));
                PrimaryKey = new[] { Columns["RESERVATION_CEREMONY_TYPE_ID"] };
            }

            public RESERVATION_CEREMONY_TYPERow this[int index] { get { return (RESERVATION_CEREMONY_TYPERow)Rows[index]; } }
            public int Count { get { return Rows.Count; } }
            public RESERVATION_CEREMONY_TYPERow NewRESERVATION_CEREMONY_TYPERow() { return (RESERVATION_CEREMONY_TYPERow)NewRow(); }
            public RESERVATION_CEREMONY_TYPERow AddRESERVATION_CEREMONY_TYPERow(params object[] values) { for (int i = 0; i < values.Length; i++) { if (values[i] is DataRow) values[i] = ((DataRow)values[i])[0]; } return (RESERVATION_CEREMONY_TYPERow)Rows.Add(values); }
            public void AddRESERVATION_CEREMONY_TYPERow(RESERVATION_CEREMONY_TYPERow row) { Rows.Add(row); }
            public void RemoveRESERVATION_CEREMONY_TYPERow(RESERVATION_CEREMONY_TYPERow row) { Rows.Remove(row); }
            /// <summary>
            /// Returns null for an unknown id.
            /// </summary>
            public RESERVATION_CEREMONY_TYPERow FindByRESERVATION_CEREMONY_TYPE_ID(int RESERVATION_CEREMONY_TYPE_ID) { return (RESERVATION_CEREMONY_TYPERow)Rows.Find(RESERVATION_CEREMONY_TYPE_ID); }
            protected override Type GetRowType() { return typeof(RESERVATION_CEREMONY_TYPERow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new RESERVATION_CEREMONY_TYPERow(builder); }
            public IEnumerator<RESERVATION_CEREMONY_TYPERow> GetEnumerator() { foreach (RESERVATION_CEREMONY_TYPERow row in Rows) yield return row; }
            IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        }

        public class RESERVATION_CEREMONY_TYPERow : DataRow
        {
            internal RESERVATION_CEREMONY_TYPERow(DataRowBuilder builder) : base(builder) { }
            public int RESERVATION_CEREMONY_TYPE_ID { get { return (int)this["RESERVATION_CEREMONY_TYPE_ID"]; } set { this["RESERVATION_CEREMONY_TYPE_ID"] = value; } }
            public bool IsRESERVATION_CEREMONY_TYPE_IDNull() { return IsNull("RESERVATION_CEREMONY_TYPE_ID"); }
            public void SetRESERVATION_CEREMONY_TYPE_IDNull() { this["RESERVATION_CEREMONY_TYPE_ID"] = DBNull.Value; }
            public string RESERVATION_CEREMONY_TYPE_NAME_VC { get { return (string)this["RESERVATION_CEREMONY_TYPE_NAME_VC"]; } set { this["RESERVATION_CEREMONY_TYPE_NAME_VC"] = value; } }
            public bool IsRESERVATION_CEREMONY_TYPE_NAME_VCNull() { return IsNull("RESERVATION_CEREMONY_TYPE_NAME_VC"); }
            public void SetRESERVATION_CEREMONY_TYPE_NAME_VCNull() { this["RESERVATION_CEREMONY_TYPE_NAME_VC"] = DBNull.Value; }
        }
    }
}
