// Typed data set the print strategies fill from the POS database and hand to the reports; holds the tables
// and columns the print code reads and writes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace Zennenex.POS.PrintController.BaseClasses
{
    public partial class FactureUnpaidDataSet : DataSet
    {
        /// <summary>
        /// Both tables are created with the set and are the instances the constructor adds to
        /// Tables.
        /// </summary>
        public UNPAID_FACTURE_OUTPUTDataTable UNPAID_FACTURE_OUTPUT { get; } = new UNPAID_FACTURE_OUTPUTDataTable();
        public UNPAID_FACTUREDataTable UNPAID_FACTURE { get; } = new UNPAID_FACTUREDataTable();

        /// <summary>
        /// Tables are added first because Relations.Add throws unless both tables already belong to
        /// this set.
        /// </summary>
        public FactureUnpaidDataSet()
        {
            DataSetName = "FactureUnpaidDataSet";
            Tables.Add(UNPAID_FACTURE_OUTPUT);
            Tables.Add(UNPAID_FACTURE);
            // With false, no foreign key is built. An unpaid facture may name an output id that is
            // not loaded; its UNPAID_FACTURE_OUTPUTRow is then null. UNPAID_FACTURERow reads this
            // relation by its name string.
            Relations.Add("UNPAID_FACTURE_OUTPUT_UNPAID_FACTURE", UNPAID_FACTURE_OUTPUT.Columns["UNPAID_FACTURE_OUTPUT_ID"], UNPAID_FACTURE.Columns["UNPAID_FACTURE_OUTPUT_ID"], false);
        }

        /// <summary>
        /// One row per output, keyed by UNPAID_FACTURE_OUTPUT_ID. It is the parent of
        /// UNPAID_FACTURE.
        /// </summary>
        public class UNPAID_FACTURE_OUTPUTDataTable : DataTable, IEnumerable<UNPAID_FACTURE_OUTPUTRow>
        {
            public UNPAID_FACTURE_OUTPUTDataTable() : base("UNPAID_FACTURE_OUTPUT")
            {
                Columns.Add("UNPAID_FACTURE_OUTPUT_ID", typeof(int));
                Columns.Add("UNPAID_FACTURE_OUTPUT_NAME_VC", typeof(string));
                // Count and total are plain stored columns, not expressions. They do not change
                // when UNPAID_FACTURE rows are added or removed; whoever fills them keeps them in
                // step.
                Columns.Add("UNPAID_FACTURE_OUTPUT_COUNT_IN", typeof(int));
                Columns.Add("UNPAID_FACTURE_OUTPUT_TOTAL_PRICE_IN", typeof(int));
                Columns.Add("UNPAID_FACTURE_OUTPUT_ACTIVE_BL", typeof(bool));
                // The key makes the id non-null and unique. A duplicate or missing id throws on
                // add.
                PrimaryKey = new[] { Columns["UNPAID_FACTURE_OUTPUT_ID"] };
            }

            public UNPAID_FACTURE_OUTPUTRow this[int index] { get { return (UNPAID_FACTURE_OUTPUTRow)Rows[index]; } }
            public int Count { get { return Rows.Count; } }
            public UNPAID_FACTURE_OUTPUTRow NewUNPAID_FACTURE_OUTPUTRow() { return (UNPAID_FACTURE_OUTPUTRow)NewRow(); }
            /// <summary>
            /// Values are positional, with the id first. A DataRow argument is replaced by its
            /// first column, and trailing values left out become DBNull.
            /// </summary>
            public UNPAID_FACTURE_OUTPUTRow AddUNPAID_FACTURE_OUTPUTRow(params object[] values) { for (int i = 0; i < values.Length; i++) { if (values[i] is DataRow) values[i] = ((DataRow)values[i])[0]; } return (UNPAID_FACTURE_OUTPUTRow)Rows.Add(values); }
            public void AddUNPAID_FACTURE_OUTPUTRow(UNPAID_FACTURE_OUTPUTRow row) { Rows.Add(row); }
            public void RemoveUNPAID_FACTURE_OUTPUTRow(UNPAID_FACTURE_OUTPUTRow row) { Rows.Remove(row); }
            /// <summary>
            /// Returns null when the id is absent.
            /// </summary>
            public UNPAID_FACTURE_OUTPUTRow FindByUNPAID_FACTURE_OUTPUT_ID(int UNPAID_FACTURE_OUTPUT_ID) { return (UNPAID_FACTURE_OUTPUTRow)Rows.Find(UNPAID_FACTURE_OUTPUT_ID); }
            /// <summary>
            /// These overrides make NewRow and Rows.Add create the typed row, which the casts in
            /// this class need.
            /// </summary>
            protected override Type GetRowType() { return typeof(UNPAID_FACTURE_OUTPUTRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new UNPAID_FACTURE_OUTPUTRow(builder); }
            public IEnumerator<UNPAID_FACTURE_OUTPUTRow> GetEnumerator() { foreach (UNPAID_FACTURE_OUTPUTRow row in Rows) yield return row; }
            IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        }

        /// <summary>
        /// Getters throw InvalidCastException on DBNull. Guard each read with its Is...Null method.
        /// </summary>
        public class UNPAID_FACTURE_OUTPUTRow : DataRow
        {
            internal UNPAID_FACTURE_OUTPUTRow(DataRowBuilder builder) : base(builder) { }
            public int UNPAID_FACTURE_OUTPUT_ID { get { return (int)this["UNPAID_FACTURE_OUTPUT_ID"]; } set { this["UNPAID_FACTURE_OUTPUT_ID"] = value; } }
            public bool IsUNPAID_FACTURE_OUTPUT_IDNull() { return IsNull("UNPAID_FACTURE_OUTPUT_ID"); }
            public void SetUNPAID_FACTURE_OUTPUT_IDNull() { this["UNPAID_FACTURE_OUTPUT_ID"] = DBNull.Value; }
            public string UNPAID_FACTURE_OUTPUT_NAME_VC { get { return (string)this["UNPAID_FACTURE_OUTPUT_NAME_VC"]; } set { this["UNPAID_FACTURE_OUTPUT_NAME_VC"] = value; } }
            public bool IsUNPAID_FACTURE_OUTPUT_NAME_VCNull() { return IsNull("UNPAID_FACTURE_OUTPUT_NAME_VC"); }
            public void SetUNPAID_FACTURE_OUTPUT_NAME_VCNull() { this["UNPAID_FACTURE_OUTPUT_NAME_VC"] = DBNull.Value; }
            public int UNPAID_FACTURE_OUTPUT_COUNT_IN { get { return (int)this["UNPAID_FACTURE_OUTPUT_COUNT_IN"]; } set { this["UNPAID_FACTURE_OUTPUT_COUNT_IN"] = value; } }
            public bool IsUNPAID_FACTURE_OUTPUT_COUNT_INNull() { return IsNull("UNPAID_FACTURE_OUTPUT_COUNT_IN"); }
            public void SetUNPAID_FACTURE_OUTPUT_COUNT_INNull() { this["UNPAID_FACTURE_OUTPUT_COUNT_IN"] = DBNull.Value; }
            public int UNPAID_FACTURE_OUTPUT_TOTAL_PRICE_IN { get { return (int)this["UNPAID_FACTURE_OUTPUT_TOTAL_PRICE_IN"]; } set { this["UNPAID_FACTURE_OUTPUT_TOTAL_PRICE_IN"] = value; } }
            public bool IsUNPAID_FACTURE_OUTPUT_TOTAL_PRICE_INNull() { return IsNull("UNPAID_FACTURE_OUTPUT_TOTAL_PRICE_IN"); }
            public void SetUNPAID_FACTURE_OUTPUT_TOTAL_PRICE_INNull() { this["UNPAID_FACTURE_OUTPUT_TOTAL_PRICE_IN"] = DBNull.Value; }
            /// <summary>
            /// A DBNull flag throws on read; it does not come back as false.
            /// </summary>
            public bool UNPAID_FACTURE_OUTPUT_ACTIVE_BL { get { return (bool)this["UNPAID_FACTURE_OUTPUT_ACTIVE_BL"]; } set { this["UNPAID_FACTURE_OUTPUT_ACTIVE_BL"] = value; } }
            public bool IsUNPAID_FACTURE_OUTPUT_ACTIVE_BLNull() { return IsNull("UNPAID_FACTURE_OUTPUT_ACTIVE_BL"); }
            public void SetUNPAID_FACTURE_OUTPUT_ACTIVE_BLNull() { this["UNPAID_FACTURE_OUTPUT_ACTIVE_BL"] = DBNull.Value; }
        }

        /// <summary>
        /// Unpaid factures keyed by FACTURE_ID. The member's name is carried in MEMBER_NAME_VC
        /// because this set has no member table.
        /// </summary>
        public class UNPAID_FACTUREDataTable : DataTable, IEnumerable<UNPAID_FACTURERow>
        {
            public UNPAID_FACTUREDataTable() : base("UNPAID_FACTURE")
            {
                Columns.Add("FACTURE_ID", typeof(int));
                Columns.Add("FACTURE_TIMEDATE_DT", typeof(System.DateTime));
                Columns.Add("FACTURE_TOTAL_PRICE_IN", typeof(int));
                // This is the child column of the relation to UNPAID_FACTURE_OUTPUT. It sits at
                // position 3, so a parent row passed there to AddUNPAID_FACTURERow is replaced by
                // its first column, UNPAID_FACTURE_OUTPUT_ID. An output row with id 4 stores 4.
                Columns.Add("UNPAID_FACTURE_OUTPUT_ID", typeof(int));
                Columns.Add("MEMBER_ID", typeof(int));
                // A string held apart from FACTURE_TIMEDATE_DT. Nothing in this set keeps the two
                // in step.
                Columns.Add("FACTURE_JALALI_TIMEDATE_VC", typeof(string));
                Columns.Add("FACTURE_ACCOUNTING_BL", typeof(bool));
                Columns.Add("FACTURE_PAYOFF_BL", typeof(bool));
                Columns.Add("MEMBER_NAME_VC", typeof(string));
                // FACTURE_ID is the first column. Any positional add must supply it, or the key
                // rejects the row.
                PrimaryKey = new[] { Columns["FACTURE_ID"] };
            }

            public UNPAID_FACTURERow this[int index] { get { return (UNPAID_FACTURERow)Rows[index]; } }
            public int Count { get { return Rows.Count; } }
            public UNPAID_FACTURERow NewUNPAID_FACTURERow() { return (UNPAID_FACTURERow)NewRow(); }
            public UNPAID_FACTURERow AddUNPAID_FACTURERow(params object[] values) { for (int i = 0; i < values.Length; i++) { if (values[i] is DataRow) values[i] = ((DataRow)values[i])[0]; } return (UNPAID_FACTURERow)Rows.Add(values); }
            public void AddUNPAID_FACTURERow(UNPAID_FACTURERow row) { Rows.Add(row); }
            public void RemoveUNPAID_FACTURERow(UNPAID_FACTURERow row) { Rows.Remove(row); }
            /// <summary>
            /// Returns null for an unknown facture id.
            /// </summary>
            public UNPAID_FACTURERow FindByFACTURE_ID(int FACTURE_ID) { return (UNPAID_FACTURERow)Rows.Find(FACTURE_ID); }
            protected override Type GetRowType() { return typeof(UNPAID_FACTURERow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new UNPAID_FACTURERow(builder); }
            public IEnumerator<UNPAID_FACTURERow> GetEnumerator() { foreach (UNPAID_FACTURERow row in Rows) yield return row; }
            IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        }

        public class UNPAID_FACTURERow : DataRow
        {
            internal UNPAID_FACTURERow(DataRowBuilder builder) : base(builder) { }
            public int FACTURE_ID { get { return (int)this["FACTURE_ID"]; } set { this["FACTURE_ID"] = value; } }
            public bool IsFACTURE_IDNull() { return IsNull("FACTURE_ID"); }
            public void SetFACTURE_IDNull() { this["FACTURE_ID"] = DBNull.Value; }
            public System.DateTime FACTURE_TIMEDATE_DT { get { return (System.DateTime)this["FACTURE_TIMEDATE_DT"]; } set { this["FACTURE_TIMEDATE_DT"] = value; } }
            public bool IsFACTURE_TIMEDATE_DTNull() { return IsNull("FACTURE_TIMEDATE_DT"); }
            public void SetFACTURE_TIMEDATE_DTNull() { this["FACTURE_TIMEDATE_DT"] = DBNull.Value; }
            public int FACTURE_TOTAL_PRICE_IN { get { return (int)this["FACTURE_TOTAL_PRICE_IN"]; } set { this["FACTURE_TOTAL_PRICE_IN"] = value; } }
            public bool IsFACTURE_TOTAL_PRICE_INNull() { return IsNull("FACTURE_TOTAL_PRICE_IN"); }
            public void SetFACTURE_TOTAL_PRICE_INNull() { this["FACTURE_TOTAL_PRICE_IN"] = DBNull.Value; }
            public int UNPAID_FACTURE_OUTPUT_ID { get { return (int)this["UNPAID_FACTURE_OUTPUT_ID"]; } set { this["UNPAID_FACTURE_OUTPUT_ID"] = value; } }
            public bool IsUNPAID_FACTURE_OUTPUT_IDNull() { return IsNull("UNPAID_FACTURE_OUTPUT_ID"); }
            public void SetUNPAID_FACTURE_OUTPUT_IDNull() { this["UNPAID_FACTURE_OUTPUT_ID"] = DBNull.Value; }
            public int MEMBER_ID { get { return (int)this["MEMBER_ID"]; } set { this["MEMBER_ID"] = value; } }
            public bool IsMEMBER_IDNull() { return IsNull("MEMBER_ID"); }
            public void SetMEMBER_IDNull() { this["MEMBER_ID"] = DBNull.Value; }
            public string FACTURE_JALALI_TIMEDATE_VC { get { return (string)this["FACTURE_JALALI_TIMEDATE_VC"]; } set { this["FACTURE_JALALI_TIMEDATE_VC"] = value; } }
            public bool IsFACTURE_JALALI_TIMEDATE_VCNull() { return IsNull("FACTURE_JALALI_TIMEDATE_VC"); }
            public void SetFACTURE_JALALI_TIMEDATE_VCNull() { this["FACTURE_JALALI_TIMEDATE_VC"] = DBNull.Value; }
            public bool FACTURE_ACCOUNTING_BL { get { return (bool)this["FACTURE_ACCOUNTING_BL"]; } set { this["FACTURE_ACCOUNTING_BL"] = value; } }
            public bool IsFACTURE_ACCOUNTING_BLNull() { return IsNull("FACTURE_ACCOUNTING_BL"); }
            public void SetFACTURE_ACCOUNTING_BLNull() { this["FACTURE_ACCOUNTING_BL"] = DBNull.Value; }
            public bool FACTURE_PAYOFF_BL { get { return (bool)this["FACTURE_PAYOFF_BL"]; } set { this["FACTURE_PAYOFF_BL"] = value; } }
            public bool IsFACTURE_PAYOFF_BLNull() { return IsNull("FACTURE_PAYOFF_BL"); }
            public void SetFACTURE_PAYOFF_BLNull() { this["FACTURE_PAYOFF_BL"] = DBNull.Value; }
            public string MEMBER_NAME_VC { get { return (string)this["MEMBER_NAME_VC"]; } set { this["MEMBER_NAME_VC"] = value; } }
            public bool IsMEMBER_NAME_VCNull() { return IsNull("MEMBER_NAME_VC"); }
            public void SetMEMBER_NAME_VCNull() { this["MEMBER_NAME_VC"] = DBNull.Value; }
            /// <summary>
            /// Returns null when UNPAID_FACTURE_OUTPUT_ID is DBNull or has no loaded parent.
            /// </summary>
            public UNPAID_FACTURE_OUTPUTRow UNPAID_FACTURE_OUTPUTRow { get { return (UNPAID_FACTURE_OUTPUTRow)GetParentRow("UNPAID_FACTURE_OUTPUT_UNPAID_FACTURE"); } }
        }
    }
}
