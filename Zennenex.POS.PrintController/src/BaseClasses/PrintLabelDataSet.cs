// Typed data set the print strategies fill from the POS database and hand to the reports; holds the tables
// and columns the print code reads and writes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace Zennenex.POS.PrintController.BaseClasses
{
    public partial class PrintLabelDataSet : DataSet
    {
        public LABELSDataTable LABELS { get; } = new LABELSDataTable();

        public PrintLabelDataSet()
        {
            DataSetName = "PrintLabelDataSet";
            Tables.Add(LABELS);
        }

        public class LABELSDataTable : DataTable, IEnumerable<LABELSRow>
        {
            public LABELSDataTable() : base("LABELS")
            {
                Columns.Add("FACTURE_ID", typeof(int));
                Columns.Add("WARE_ID", typeof(int));
                Columns.Add("WARE_NAME_VC", typeof(string));
                Columns.Add("WARE_DESCRIPTION_VC", typeof(string));
                Columns.Add("ALL_DESCRIPTIONS_VC", typeof(string));
                Columns.Add("USER_NAME", typeof(string));
            }

            public LABELSRow this[int index] { get { return (LABELSRow)Rows[index]; } }
            public int Count { get { return Rows.Count; } }
            public LABELSRow NewLABELSRow() { return (LABELSRow)NewRow(); }
            /// <summary>
            /// Values go in column order FACTURE_ID, WARE_ID, WARE_NAME_VC, WARE_DESCRIPTION_VC,
            /// ALL_DESCRIPTIONS_VC, USER_NAME. A DataRow passed in place of a value is replaced by
            /// its first column, and the caller's array is changed in place. Passing more values
            /// than there are columns throws.
            /// </summary>
            public LABELSRow AddLABELSRow(params object[] values) { for (int i = 0; i < values.Length; i++) { if (values[i] is DataRow) values[i] = ((DataRow)values[i])[0]; } return (LABELSRow)Rows.Add(values); }
            public void AddLABELSRow(LABELSRow row) { Rows.Add(row); }
            public void RemoveLABELSRow(LABELSRow row) { Rows.Remove(row); }
            protected override Type GetRowType() { return typeof(LABELSRow); }
            /// <summary>
            /// Returning LABELSRow here is what makes every row from NewRow and Rows.Add a
            /// LABELSRow, so the casts in the indexer, NewLABELSRow and the enumerator hold.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new LABELSRow(builder); }
            /// <summary>
            /// Adding or removing rows while this enumeration runs makes it throw.
            /// </summary>
            public IEnumerator<LABELSRow> GetEnumerator() { foreach (LABELSRow row in Rows) yield return row; }
            IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        }

        public class LABELSRow : DataRow
        {
            internal LABELSRow(DataRowBuilder builder) : base(builder) { }
            /// <summary>
            /// The typed getters cast directly, so reading a DBNull column throws
            /// InvalidCastException. Call the matching Is...Null check first.
            /// </summary>
            public int FACTURE_ID { get { return (int)this["FACTURE_ID"]; } set { this["FACTURE_ID"] = value; } }
            public bool IsFACTURE_IDNull() { return IsNull("FACTURE_ID"); }
            public void SetFACTURE_IDNull() { this["FACTURE_ID"] = DBNull.Value; }
            public int WARE_ID { get { return (int)this["WARE_ID"]; } set { this["WARE_ID"] = value; } }
            public bool IsWARE_IDNull() { return IsNull("WARE_ID"); }
            public void SetWARE_IDNull() { this["WARE_ID"] = DBNull.Value; }
            public string WARE_NAME_VC { get { return (string)this["WARE_NAME_VC"]; } set { this["WARE_NAME_VC"] = value; } }
            public bool IsWARE_NAME_VCNull() { return IsNull("WARE_NAME_VC"); }
            public void SetWARE_NAME_VCNull() { this["WARE_NAME_VC"] = DBNull.Value; }
            public string WARE_DESCRIPTION_VC { get { return (string)this["WARE_DESCRIPTION_VC"]; } set { this["WARE_DESCRIPTION_VC"] = value; } }
            public bool IsWARE_DESCRIPTION_VCNull() { return IsNull("WARE_DESCRIPTION_VC"); }
            public void SetWARE_DESCRIPTION_VCNull() { this["WARE_DESCRIPTION_VC"] = DBNull.Value; }
            public string ALL_DESCRIPTIONS_VC { get { return (string)this["ALL_DESCRIPTIONS_VC"]; } set { this["ALL_DESCRIPTIONS_VC"] = value; } }
            public bool IsALL_DESCRIPTIONS_VCNull() { return IsNull("ALL_DESCRIPTIONS_VC"); }
            public void SetALL_DESCRIPTIONS_VCNull() { this["ALL_DESCRIPTIONS_VC"] = DBNull.Value; }
            public string USER_NAME { get { return (string)this["USER_NAME"]; } set { this["USER_NAME"] = value; } }
            public bool IsUSER_NAMENull() { return IsNull("USER_NAME"); }
            public void SetUSER_NAMENull() { this["USER_NAME"] = DBNull.Value; }
        }
    }
}
