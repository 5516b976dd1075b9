using System.Data;

namespace PPCServerWCFService.BaseClasses
{
    /// <summary>
    /// The bank card readers (BANK_POS) a handheld can pay off through.
    /// </summary>
    public class DataSetBankPos : DataSet
    {
        public DataSetBankPos()
        {
            // Adding the table makes it part of the dataset, so its rows travel with the dataset
            // when it is serialized to the handheld.
            Tables.Add(BANK_POS);
        }

        public BANK_POSDataTable BANK_POS { get; } = new BANK_POSDataTable();

        public class BANK_POSDataTable : TypedTable<BANK_POSRow>
        {
            /// <summary>
            /// The column order is the order AddBANK_POSRow passes its values in: id first, then
            /// name.
            /// </summary>
            public BANK_POSDataTable() : base("BANK_POS", "BANK_POS_ID", typeof(int), "BANK_POS_NAME_VC", typeof(string)) { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new BANK_POSRow(builder); }

            public BANK_POSRow AddBANK_POSRow(int id, string name) { return AddRowOf(id, name); }
        }

        public class BANK_POSRow : DataRow
        {
            internal BANK_POSRow(DataRowBuilder builder) : base(builder) { }

            public int BANK_POS_ID { get { return (int)this["BANK_POS_ID"]; } set { this["BANK_POS_ID"] = value; } }
            /// <summary>
            /// A DBNull name reads as null instead of throwing.
            /// </summary>
            public string BANK_POS_NAME_VC { get { return this["BANK_POS_NAME_VC"] as string; } set { this["BANK_POS_NAME_VC"] = value; } }
        }
    }
}
