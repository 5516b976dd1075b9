// Typed data set the print strategies fill from the POS database and hand to the reports; holds the tables
// and columns the print code reads and writes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace Zennenex.POS.PrintController.BaseClasses
{
    public partial class MultiFolderDataSet : DataSet
    {
        /// <summary>
        /// Each table is created once with the set, and the constructor adds that same instance to
        /// Tables. A reference taken from these properties matches what lookups by table name
        /// return.
        /// </summary>
        public FACTUREDataTable FACTURE { get; } = new FACTUREDataTable();
        public FACTURE_CONTAINERDataTable FACTURE_CONTAINER { get; } = new FACTURE_CONTAINERDataTable();
        public WAREDataTable WARE { get; } = new WAREDataTable();
        public GIVE_FOOD_PLACEDataTable GIVE_FOOD_PLACE { get; } = new GIVE_FOOD_PLACEDataTable();
        public MEMBERDataTable MEMBER { get; } = new MEMBERDataTable();
        public MEMBER_KINDDataTable MEMBER_KIND { get; } = new MEMBER_KINDDataTable();
        public REGIONDataTable REGION { get; } = new REGIONDataTable();
        public FACTURE_OUTPUTDataTable FACTURE_OUTPUT { get; } = new FACTURE_OUTPUTDataTable();
        public FACTURE_OUTPUT_KINDDataTable FACTURE_OUTPUT_KIND { get; } = new FACTURE_OUTPUT_KINDDataTable();
        public USERSDataTable USERS { get; } = new USERSDataTable();
        public DESCRIPTIONDataTable DESCRIPTION { get; } = new DESCRIPTIONDataTable();
        public GIVE_FOOD_PLACE_FACTURE_OUTPUT_KINDDataTable GIVE_FOOD_PLACE_FACTURE_OUTPUT_KIND { get; } = new GIVE_FOOD_PLACE_FACTURE_OUTPUT_KINDDataTable();
        public FACTURE_SERVICE_KINDDataTable FACTURE_SERVICE_KIND { get; } = new FACTURE_SERVICE_KINDDataTable();
        /// <summary>
        /// Settings, FactureLastVersionTotalCount, NotifyKitchen and Barcode have no key and no
        /// relation. Nothing here limits how many rows they hold.
        /// </summary>
        public SettingsDataTable Settings { get; } = new SettingsDataTable();
        public FactureLastVersionTotalCountDataTable FactureLastVersionTotalCount { get; } = new FactureLastVersionTotalCountDataTable();
        public FACTURE_CONTAINER_DESCRIPTIONDataTable FACTURE_CONTAINER_DESCRIPTION { get; } = new FACTURE_CONTAINER_DESCRIPTIONDataTable();
        public NotifyKitchenDataTable NotifyKitchen { get; } = new NotifyKitchenDataTable();
        public BarcodeDataTable Barcode { get; } = new BarcodeDataTable();

        /// <summary>
        /// All eighteen tables are added before any relation, because Relations.Add throws when
        /// either table is outside this set. Each relation also needs parent and child columns of
        /// the same type; every pair below is int.
        /// </summary>
        public MultiFolderDataSet()
        {
            DataSetName = "MultiFolderDataSet";
            Tables.Add(FACTURE);
            Tables.Add(FACTURE_CONTAINER);
            Tables.Add(WARE);
            Tables.Add(GIVE_FOOD_PLACE);
            Tables.Add(MEMBER);
            Tables.Add(MEMBER_KIND);
            Tables.Add(REGION);
            Tables.Add(FACTURE_OUTPUT);
            Tables.Add(FACTURE_OUTPUT_KIND);
            Tables.Add(USERS);
            Tables.Add(DESCRIPTION);
            Tables.Add(GIVE_FOOD_PLACE_FACTURE_OUTPUT_KIND);
            Tables.Add(FACTURE_SERVICE_KIND);
            Tables.Add(Settings);
            Tables.Add(FactureLastVersionTotalCount);
            Tables.Add(FACTURE_CONTAINER_DESCRIPTION);
            Tables.Add(NotifyKitchen);
            Tables.Add(Barcode);
            // Every relation passes false, so no foreign key constraints exist. A child may point
            // at a parent that is not loaded, and removing a parent leaves its children in place.
            // The typed parent accessors then return null. The row classes use these names as
            // strings in GetParentRow and GetChildRows, so a rename has to be made in both places.
            Relations.Add("FACTURE_CONTAINER_FACTURE_CONTAINER_DESCRIPTION", FACTURE_CONTAINER.Columns["FACTURE_CONTAINER_ID"], FACTURE_CONTAINER_DESCRIPTION.Columns["FACTURE_CONTAINER_ID"], false);
            // FACTURERow.MEMBERRow follows this relation. MEMBER_ID is the key of MEMBER, so at
            // most one parent matches.
            Relations.Add("MEMBER_FACTURE", MEMBER.Columns["MEMBER_ID"], FACTURE.Columns["MEMBER_ID"], false);
            // FACTURERow.FACTURE_OUTPUTRow follows this relation.
            Relations.Add("FACTURE_OUTPUT_FACTURE", FACTURE_OUTPUT.Columns["FACTURE_OUTPUT_ID"], FACTURE.Columns["FACTURE_OUTPUT_ID"], false);
            Relations.Add("USERS_FACTURE", USERS.Columns["USERS_ID"], FACTURE.Columns["USERS_ID"], false);
            // Links a facture to its lines. FACTURERow has no typed child accessor, so a facture's
            // lines are reached with GetChildRows using this name, or by scanning
            // FACTURE_CONTAINER.
            Relations.Add("FACTURE_FACTURE_CONTAINER", FACTURE.Columns["FACTURE_ID"], FACTURE_CONTAINER.Columns["FACTURE_ID"], false);
            // FACTURE_CONTAINERRow.WARERow follows this one. Together with GIVE_FOOD_PLACE_WARE it
            // leads from a line to the place its ware belongs to.
            Relations.Add("WARE_FACTURE_CONTAINER", WARE.Columns["WARE_ID"], FACTURE_CONTAINER.Columns["WARE_ID"], false);
            Relations.Add("GIVE_FOOD_PLACE_WARE", GIVE_FOOD_PLACE.Columns["GIVE_FOOD_PLACE_ID"], WARE.Columns["GIVE_FOOD_PLACE_ID"], false);
            // MEMBERRow.REGIONRow and MEMBERRow.MEMBER_KINDRow follow these two. Both return null
            // for a member whose REGION_ID or MEMBER_KIND_ID is DBNull.
            Relations.Add("REGION_MEMBER", REGION.Columns["REGION_ID"], MEMBER.Columns["REGION_ID"], false);
            Relations.Add("MEMBER_KIND_MEMBER", MEMBER_KIND.Columns["MEMBER_KIND_ID"], MEMBER.Columns["MEMBER_KIND_ID"], false);
            Relations.Add("FACTURE_OUTPUT_KIND_FACTURE_OUTPUT", FACTURE_OUTPUT_KIND.Columns["FACTURE_OUTPUT_KIND_ID"], FACTURE_OUTPUT.Columns["FACTURE_OUTPUT_KIND_ID"], false);
            // These two relations join GIVE_FOOD_PLACE and FACTURE_OUTPUT_KIND through the link
            // table. One place can map to many kinds, and one kind to many places.
            Relations.Add("GIVE_FOOD_PLACE_GIVE_FOOD_PLACE_FACTURE_OUTPUT_KIND", GIVE_FOOD_PLACE.Columns["GIVE_FOOD_PLACE_ID"], GIVE_FOOD_PLACE_FACTURE_OUTPUT_KIND.Columns["GIVE_FOOD_PLACE_ID"], false);
            Relations.Add("FACTURE_OUTPUT_KIND_GIVE_FOOD_PLACE_FACTURE_OUTPUT_KIND", FACTURE_OUTPUT_KIND.Columns["FACTURE_OUTPUT_KIND_ID"], GIVE_FOOD_PLACE_FACTURE_OUTPUT_KIND.Columns["FACTURE_OUTPUT_KIND_ID"], false);
        }

        /// <summary>
        /// One row per facture, keyed by FACTURE_ID. It is a child of MEMBER, FACTURE_OUTPUT and
        /// USERS, and the parent of FACTURE_CONTAINER.
        /// </summary>
        public class FACTUREDataTable : DataTable, IEnumerable<FACTURERow>
        {
            public FACTUREDataTable() : base("FACTURE")
            {
                // The 47 columns are positional for AddFACTURERow and ItemArray, and FACTURE_ID is
                // at zero-based position 17. This first column holds bool, not int.
                Columns.Add("FACTURE_ACCOUNTING_KIND_IN", typeof(bool));
                Columns.Add("FACTURE_ADDRESS_VC", typeof(string));
                Columns.Add("FACTURE_BANK_POS_PRICE_IN", typeof(int));
                Columns.Add("FACTURE_COMPANY_CARD_PRICE_IN", typeof(int));
                Columns.Add("FACTURE_DAMPING_IN", typeof(int));
                Columns.Add("FACTURE_DAMPING_PRICE_IN", typeof(int));
                Columns.Add("FACTURE_DEBIT_BL", typeof(bool));
                Columns.Add("FACTURE_DELIVERED_BL", typeof(bool));
                Columns.Add("FACTURE_DELIVERED_DATETIME_DT", typeof(System.DateTime));
                Columns.Add("FACTURE_DELIVERY_PAYMENT_IN", typeof(int));
                Columns.Add("FACTURE_DEL_TIMEDATE_DT", typeof(System.DateTime));
                Columns.Add("FACTURE_DESCRIPTIION_TOTAL_PRICE_IN", typeof(int));
                Columns.Add("FACTURE_DESCRIPTION_VC", typeof(string));
                Columns.Add("FACTURE_EARNEST_MONEY_IN", typeof(int));
                Columns.Add("FACTURE_EXTRA_PAYMENT_IN", typeof(int));
                Columns.Add("FACTURE_GUEST_COUNT_IN", typeof(int));
                Columns.Add("FACTURE_HAS_DISCOUNT_GROUP_BL", typeof(bool));
                Columns.Add("FACTURE_ID", typeof(int));
                Columns.Add("FACTURE_INCHARGE_ID", typeof(int));
                Columns.Add("FACTURE_INCHARGE_NAME_VC", typeof(string));
                // An int read as is. No table in this set resolves it to a name.
                Columns.Add("FACTURE_INOUT_KIND_IN", typeof(int));
                Columns.Add("FACTURE_JALALI_TIMEDATE_VC", typeof(string));
                Columns.Add("FACTURE_LAST_PRINT_NO_IN", typeof(int));
                Columns.Add("FACTURE_LAST_VERSION_ID", typeof(int));
                Columns.Add("FACTURE_LAST_VERSION_VERSION_IN", typeof(int));
                Columns.Add("FACTURE_ORDER_DESCRIPTION_VC", typeof(string));
                Columns.Add("FACTURE_ORDER_PRINT_NO_IN", typeof(int));
                Columns.Add("FACTURE_PAYOFF_BL", typeof(bool));
                Columns.Add("FACTURE_PAYOFF_DATETIME_DT", typeof(System.DateTime));
                Columns.Add("FACTURE_SERVICE_TAX_IN", typeof(int));
                Columns.Add("FACTURE_SERVICE_TAX_PRICE_IN", typeof(int));
                Columns.Add("FACTURE_TAX_IN", typeof(int));
                Columns.Add("FACTURE_TAX_PRICE_IN", typeof(int));
                Columns.Add("FACTURE_TIMEDATE_DT", typeof(System.DateTime));
                Columns.Add("FACTURE_TOTAL_PRICE_IN", typeof(int));
                Columns.Add("FACTURE_WARE_TOTAL_PRICE_IN", typeof(int));
                Columns.Add("MEMBER_ID", typeof(int));
                Columns.Add("FACTURE_OUTPUT_ID", typeof(int));
                Columns.Add("USERS_ID", typeof(int));
                // No relation joins this to FACTURE_SERVICE_KIND, whose rows must be matched on
                // FACTURE_SERVICE_KIND_IN by scanning.
                Columns.Add("FACTURE_SERVICE_KIND_IN", typeof(int));
                // From here on, the accessors below read these columns by these exact strings. A
                // renamed column breaks them only at run time.
                Columns.Add("DeliverTime", typeof(System.DateTime));
                Columns.Add("FactureNumber", typeof(int));
                Columns.Add("FACTURE_READY_SMS_NUMBER", typeof(string));
                Columns.Add("PagerName", typeof(string));
                // FACTURE_OUTPUT has a column of the same name, but no relation ties the two, and
                // nothing here keeps them equal.
                Columns.Add("FACTURE_OUTPUT_DELIVEREDBY_ID", typeof(int));
                Columns.Add("SOURCE_TYPE_ID", typeof(int));
                Columns.Add("FACTURE_KitchenDescription_VC", typeof(string));
                // The key makes FACTURE_ID non-null and unique. A second facture with the same id
                // throws on add.
                PrimaryKey = new[] { Columns["FACTURE_ID"] };
            }

            /// <summary>
            /// The index is the order rows were added. Out of range throws.
            /// </summary>
            public FACTURERow this[int index] { get { return (FACTURERow)Rows[index]; } }
            public int Count { get { return Rows.Count; } }
            public FACTURERow NewFACTURERow() { return (FACTURERow)NewRow(); }
            /// <summary>
            /// Positional over all 47 columns. Any DataRow argument is replaced by its first
            /// column, and trailing values left out become DBNull. Because FACTURE_ID is at
            /// position 17, the call needs at least 18 values, or the key rejects the row as null.
            /// </summary>
            public FACTURERow AddFACTURERow(params object[] values) { for (int i = 0; i < values.Length; i++) { if (values[i] is DataRow) values[i] = ((DataRow)values[i])[0]; } return (FACTURERow)Rows.Add(values); }
            public void AddFACTURERow(FACTURERow row) { Rows.Add(row); }
            /// <summary>
            /// Takes the row out at once rather than marking it Deleted. Its lines in
            /// FACTURE_CONTAINER stay, because the relation has no constraint.
            /// </summary>
            public void RemoveFACTURERow(FACTURERow row) { Rows.Remove(row); }
            /// <summary>
            /// Returns null when no facture has this id.
            /// </summary>
            public FACTURERow FindByFACTURE_ID(int FACTURE_ID) { return (FACTURERow)Rows.Find(FACTURE_ID); }
            /// <summary>
            /// GetRowType also makes GetChildRows and Select on this table build arrays of
            /// FACTURERow, which typed array casts rely on.
            /// </summary>
            protected override Type GetRowType() { return typeof(FACTURERow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new FACTURERow(builder); }
            /// <summary>
            /// Yields rows in Rows order. That includes rows marked Deleted by a Delete call not
            /// yet followed by AcceptChanges, and reading fields of such a row throws.
            /// </summary>
            public IEnumerator<FACTURERow> GetEnumerator() { foreach (FACTURERow row in Rows) yield return row; }
            IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        }

        /// <summary>
        /// Every getter casts the stored value, so a DBNull column throws InvalidCastException,
        /// even for bool and DateTime. Guard with the Is...Null pair before each read.
        /// </summary>
        public class FACTURERow : DataRow
        {
            internal FACTURERow(DataRowBuilder builder) : base(builder) { }
            public bool FACTURE_ACCOUNTING_KIND_IN { get { return (bool)this["FACTURE_ACCOUNTING_KIND_IN"]; } set { this["FACTURE_ACCOUNTING_KIND_IN"] = value; } }
            public bool IsFACTURE_ACCOUNTING_KIND_INNull() { return IsNull("FACTURE_ACCOUNTING_KIND_IN"); }
            public void SetFACTURE_ACCOUNTING_KIND_INNull() { this["FACTURE_ACCOUNTING_KIND_IN"] = DBNull.Value; }
            public string FACTURE_ADDRESS_VC { get { return (string)this["FACTURE_ADDRESS_VC"]; } set { this["FACTURE_ADDRESS_VC"] = value; } }
            public bool IsFACTURE_ADDRESS_VCNull() { return IsNull("FACTURE_ADDRESS_VC"); }
            public void SetFACTURE_ADDRESS_VCNull() { this["FACTURE_ADDRESS_VC"] = DBNull.Value; }
            public int FACTURE_BANK_POS_PRICE_IN { get { return (int)this["FACTURE_BANK_POS_PRICE_IN"]; } set { this["FACTURE_BANK_POS_PRICE_IN"] = value; } }
            public bool IsFACTURE_BANK_POS_PRICE_INNull() { return IsNull("FACTURE_BANK_POS_PRICE_IN"); }
            public void SetFACTURE_BANK_POS_PRICE_INNull() { this["FACTURE_BANK_POS_PRICE_IN"] = DBNull.Value; }
            public int FACTURE_COMPANY_CARD_PRICE_IN { get { return (int)this["FACTURE_COMPANY_CARD_PRICE_IN"]; } set { this["FACTURE_COMPANY_CARD_PRICE_IN"] = value; } }
            public bool IsFACTURE_COMPANY_CARD_PRICE_INNull() { return IsNull("FACTURE_COMPANY_CARD_PRICE_IN"); }
            public void SetFACTURE_COMPANY_CARD_PRICE_INNull() { this["FACTURE_COMPANY_CARD_PRICE_IN"] = DBNull.Value; }
            public int FACTURE_DAMPING_IN { get { return (int)this["FACTURE_DAMPING_IN"]; } set { this["FACTURE_DAMPING_IN"] = value; } }
            public bool IsFACTURE_DAMPING_INNull() { return IsNull("FACTURE_DAMPING_IN"); }
            public void SetFACTURE_DAMPING_INNull() { this["FACTURE_DAMPING_IN"] = DBNull.Value; }
            public int FACTURE_DAMPING_PRICE_IN { get { return (int)this["FACTURE_DAMPING_PRICE_IN"]; } set { this["FACTURE_DAMPING_PRICE_IN"] = value; } }
            public bool IsFACTURE_DAMPING_PRICE_INNull() { return IsNull("FACTURE_DAMPING_PRICE_IN"); }
            public void SetFACTURE_DAMPING_PRICE_INNull() { this["FACTURE_DAMPING_PRICE_IN"] = DBNull.Value; }
            public bool FACTURE_DEBIT_BL { get { return (bool)this["FACTURE_DEBIT_BL"]; } set { this["FACTURE_DEBIT_BL"] = value; } }
            public bool IsFACTURE_DEBIT_BLNull() { return IsNull("FACTURE_DEBIT_BL"); }
            public void SetFACTURE_DEBIT_BLNull() { this["FACTURE_DEBIT_BL"] = DBNull.Value; }
            public bool FACTURE_DELIVERED_BL { get { return (bool)this["FACTURE_DELIVERED_BL"]; } set { this["FACTURE_DELIVERED_BL"] = value; } }
            public bool IsFACTURE_DELIVERED_BLNull() { return IsNull("FACTURE_DELIVERED_BL"); }
            public void SetFACTURE_DELIVERED_BLNull() { this["FACTURE_DELIVERED_BL"] = DBNull.Value; }
            public System.DateTime FACTURE_DELIVERED_DATETIME_DT { get { return (System.DateTime)this["FACTURE_DELIVERED_DATETIME_DT"]; } set { this["FACTURE_DELIVERED_DATETIME_DT"] = value; } }
            public bool IsFACTURE_DELIVERED_DATETIME_DTNull() { return IsNull("FACTURE_DELIVERED_DATETIME_DT"); }
            public void SetFACTURE_DELIVERED_DATETIME_DTNull() { this["FACTURE_DELIVERED_DATETIME_DT"] = DBNull.Value; }
            public int FACTURE_DELIVERY_PAYMENT_IN { get { return (int)this["FACTURE_DELIVERY_PAYMENT_IN"]; } set { this["FACTURE_DELIVERY_PAYMENT_IN"] = value; } }
            public bool IsFACTURE_DELIVERY_PAYMENT_INNull() { return IsNull("FACTURE_DELIVERY_PAYMENT_IN"); }
            public void SetFACTURE_DELIVERY_PAYMENT_INNull() { this["FACTURE_DELIVERY_PAYMENT_IN"] = DBNull.Value; }
            public System.DateTime FACTURE_DEL_TIMEDATE_DT { get { return (System.DateTime)this["FACTURE_DEL_TIMEDATE_DT"]; } set { this["FACTURE_DEL_TIMEDATE_DT"] = value; } }
            public bool IsFACTURE_DEL_TIMEDATE_DTNull() { return IsNull("FACTURE_DEL_TIMEDATE_DT"); }
            public void SetFACTURE_DEL_TIMEDATE_DTNull() { this["FACTURE_DEL_TIMEDATE_DT"] = DBNull.Value; }
            public int FACTURE_DESCRIPTIION_TOTAL_PRICE_IN { get { return (int)this["FACTURE_DESCRIPTIION_TOTAL_PRICE_IN"]; } set { this["FACTURE_DESCRIPTIION_TOTAL_PRICE_IN"] = value; } }
            public bool IsFACTURE_DESCRIPTIION_TOTAL_PRICE_INNull() { return IsNull("FACTURE_DESCRIPTIION_TOTAL_PRICE_IN"); }
            public void SetFACTURE_DESCRIPTIION_TOTAL_PRICE_INNull() { this["FACTURE_DESCRIPTIION_TOTAL_PRICE_IN"] = DBNull.Value; }
            public string FACTURE_DESCRIPTION_VC { get { return (string)this["FACTURE_DESCRIPTION_VC"]; } set { this["FACTURE_DESCRIPTION_VC"] = value; } }
            public bool IsFACTURE_DESCRIPTION_VCNull() { return IsNull("FACTURE_DESCRIPTION_VC"); }
            public void SetFACTURE_DESCRIPTION_VCNull() { this["FACTURE_DESCRIPTION_VC"] = DBNull.Value; }
            public int FACTURE_EARNEST_MONEY_IN { get { return (int)this["FACTURE_EARNEST_MONEY_IN"]; } set { this["FACTURE_EARNEST_MONEY_IN"] = value; } }
            public bool IsFACTURE_EARNEST_MONEY_INNull() { return IsNull("FACTURE_EARNEST_MONEY_IN"); }
            public void SetFACTURE_EARNEST_MONEY_INNull() { this["FACTURE_EARNEST_MONEY_IN"] = DBNull.Value; }
            public int FACTURE_EXTRA_PAYMENT_IN { get { return (int)this["FACTURE_EXTRA_PAYMENT_IN"]; } set { this["FACTURE_EXTRA_PAYMENT_IN"] = value; } }
            public bool IsFACTURE_EXTRA_PAYMENT_INNull() { return IsNull("FACTURE_EXTRA_PAYMENT_IN"); }
            public void SetFACTURE_EXTRA_PAYMENT_INNull() { this["FACTURE_EXTRA_PAYMENT_IN"] = DBNull.Value; }
            public int FACTURE_GUEST_COUNT_IN { get { return (int)this["FACTURE_GUEST_COUNT_IN"]; } set { this["FACTURE_GUEST_COUNT_IN"] = value; } }
            public bool IsFACTURE_GUEST_COUNT_INNull() { return IsNull("FACTURE_GUEST_COUNT_IN"); }
            public void SetFACTURE_GUEST_COUNT_INNull() { this["FACTURE_GUEST_COUNT_IN"] = DBNull.Value; }
            public bool FACTURE_HAS_DISCOUNT_GROUP_BL { get { return (bool)this["FACTURE_HAS_DISCOUNT_GROUP_BL"]; } set { this["FACTURE_HAS_DISCOUNT_GROUP_BL"] = value; } }
            public bool IsFACTURE_HAS_DISCOUNT_GROUP_BLNull() { return IsNull("FACTURE_HAS_DISCOUNT_GROUP_BL"); }
            public void SetFACTURE_HAS_DISCOUNT_GROUP_BLNull() { this["FACTURE_HAS_DISCOUNT_GROUP_BL"] = DBNull.Value; }
            public int FACTURE_ID { get { return (int)this["FACTURE_ID"]; } set { this["FACTURE_ID"] = value; } }
            public bool IsFACTURE_IDNull() { return IsNull("FACTURE_ID"); }
            /// <summary>
            /// While the row is in the table, the primary key forbids null here, so this throws.
            /// </summary>
            public void SetFACTURE_IDNull() { this["FACTURE_ID"] = DBNull.Value; }
            public int FACTURE_INCHARGE_ID { get { return (int)this["FACTURE_INCHARGE_ID"]; } set { this["FACTURE_INCHARGE_ID"] = value; } }
            public bool IsFACTURE_INCHARGE_IDNull() { return IsNull("FACTURE_INCHARGE_ID"); }
            public void SetFACTURE_INCHARGE_IDNull() { this["FACTURE_INCHARGE_ID"] = DBNull.Value; }
            public string FACTURE_INCHARGE_NAME_VC { get { return (string)this["FACTURE_INCHARGE_NAME_VC"]; } set { this["FACTURE_INCHARGE_NAME_VC"] = value; } }
            public bool IsFACTURE_INCHARGE_NAME_VCNull() { return IsNull("FACTURE_INCHARGE_NAME_VC"); }
            public void SetFACTURE_INCHARGE_NAME_VCNull() { this["FACTURE_INCHARGE_NAME_VC"] = DBNull.Value; }
            public int FACTURE_INOUT_KIND_IN { get { return (int)this["FACTURE_INOUT_KIND_IN"]; } set { this["FACTURE_INOUT_KIND_IN"] = value; } }
            public bool IsFACTURE_INOUT_KIND_INNull() { return IsNull("FACTURE_INOUT_KIND_IN"); }
            public void SetFACTURE_INOUT_KIND_INNull() { this["FACTURE_INOUT_KIND_IN"] = DBNull.Value; }
            public string FACTURE_JALALI_TIMEDATE_VC { get { return (string)this["FACTURE_JALALI_TIMEDATE_VC"]; } set { this["FACTURE_JALALI_TIMEDATE_VC"] = value; } }
            public bool IsFACTURE_JALALI_TIMEDATE_VCNull() { return IsNull("FACTURE_JALALI_TIMEDATE_VC"); }
            public void SetFACTURE_JALALI_TIMEDATE_VCNull() { this["FACTURE_JALALI_TIMEDATE_VC"] = DBNull.Value; }
            public int FACTURE_LAST_PRINT_NO_IN { get { return (int)this["FACTURE_LAST_PRINT_NO_IN"]; } set { this["FACTURE_LAST_PRINT_NO_IN"] = value; } }
            public bool IsFACTURE_LAST_PRINT_NO_INNull() { return IsNull("FACTURE_LAST_PRINT_NO_IN"); }
            public void SetFACTURE_LAST_PRINT_NO_INNull() { this["FACTURE_LAST_PRINT_NO_IN"] = DBNull.Value; }
            public int FACTURE_LAST_VERSION_ID { get { return (int)this["FACTURE_LAST_VERSION_ID"]; } set { this["FACTURE_LAST_VERSION_ID"] = value; } }
            public bool IsFACTURE_LAST_VERSION_IDNull() { return IsNull("FACTURE_LAST_VERSION_ID"); }
            public void SetFACTURE_LAST_VERSION_IDNull() { this["FACTURE_LAST_VERSION_ID"] = DBNull.Value; }
            public int FACTURE_LAST_VERSION_VERSION_IN { get { return (int)this["FACTURE_LAST_VERSION_VERSION_IN"]; } set { this["FACTURE_LAST_VERSION_VERSION_IN"] = value; } }
            public bool IsFACTURE_LAST_VERSION_VERSION_INNull() { return IsNull("FACTURE_LAST_VERSION_VERSION_IN"); }
            public void SetFACTURE_LAST_VERSION_VERSION_INNull() { this["FACTURE_LAST_VERSION_VERSION_IN"] = DBNull.Value; }
            public string FACTURE_ORDER_DESCRIPTION_VC { get { return (string)this["FACTURE_ORDER_DESCRIPTION_VC"]; } set { this["FACTURE_ORDER_DESCRIPTION_VC"] = value; } }
            public bool IsFACTURE_ORDER_DESCRIPTION_VCNull() { return IsNull("FACTURE_ORDER_DESCRIPTION_VC"); }
            public void SetFACTURE_ORDER_DESCRIPTION_VCNull() { this["FACTURE_ORDER_DESCRIPTION_VC"] = DBNull.Value; }
            public int FACTURE_ORDER_PRINT_NO_IN { get { return (int)this["FACTURE_ORDER_PRINT_NO_IN"]; } set { this["FACTURE_ORDER_PRINT_NO_IN"] = value; } }
            public bool IsFACTURE_ORDER_PRINT_NO_INNull() { return IsNull("FACTURE_ORDER_PRINT_NO_IN"); }
            public void SetFACTURE_ORDER_PRINT_NO_INNull() { this["FACTURE_ORDER_PRINT_NO_IN"] = DBNull.Value; }
            public bool FACTURE_PAYOFF_BL { get { return (bool)this["FACTURE_PAYOFF_BL"]; } set { this["FACTURE_PAYOFF_BL"] = value; } }
            public bool IsFACTURE_PAYOFF_BLNull() { return IsNull("FACTURE_PAYOFF_BL"); }
            public void SetFACTURE_PAYOFF_BLNull() { this["FACTURE_PAYOFF_BL"] = DBNull.Value; }
            public System.DateTime FACTURE_PAYOFF_DATETIME_DT { get { return (System.DateTime)this["FACTURE_PAYOFF_DATETIME_DT"]; } set { this["FACTURE_PAYOFF_DATETIME_DT"] = value; } }
            public bool IsFACTURE_PAYOFF_DATETIME_DTNull() { return IsNull("FACTURE_PAYOFF_DATETIME_DT"); }
            public void SetFACTURE_PAYOFF_DATETIME_DTNull() { this["FACTURE_PAYOFF_DATETIME_DT"] = DBNull.Value; }
            public int FACTURE_SERVICE_TAX_IN { get { return (int)this["FACTURE_SERVICE_TAX_IN"]; } set { this["FACTURE_SERVICE_TAX_IN"] = value; } }
            public bool IsFACTURE_SERVICE_TAX_INNull() { return IsNull("FACTURE_SERVICE_TAX_IN"); }
            public void SetFACTURE_SERVICE_TAX_INNull() { this["FACTURE_SERVICE_TAX_IN"] = DBNull.Value; }
            public int FACTURE_SERVICE_TAX_PRICE_IN { get { return (int)this["FACTURE_SERVICE_TAX_PRICE_IN"]; } set { this["FACTURE_SERVICE_TAX_PRICE_IN"] = value; } }
            public bool IsFACTURE_SERVICE_TAX_PRICE_INNull() { return IsNull("FACTURE_SERVICE_TAX_PRICE_IN"); }
            public void SetFACTURE_SERVICE_TAX_PRICE_INNull() { this["FACTURE_SERVICE_TAX_PRICE_IN"] = DBNull.Value; }
            public int FACTURE_TAX_IN { get { return (int)this["FACTURE_TAX_IN"]; } set { this["FACTURE_TAX_IN"] = value; } }
            public bool IsFACTURE_TAX_INNull() { return IsNull("FACTURE_TAX_IN"); }
            public void SetFACTURE_TAX_INNull() { this["FACTURE_TAX_IN"] = DBNull.Value; }
            public int FACTURE_TAX_PRICE_IN { get { return (int)this["FACTURE_TAX_PRICE_IN"]; } set { this["FACTURE_TAX_PRICE_IN"] = value; } }
            public bool IsFACTURE_TAX_PRICE_INNull() { return IsNull("FACTURE_TAX_PRICE_IN"); }
            public void SetFACTURE_TAX_PRICE_INNull() { this["FACTURE_TAX_PRICE_IN"] = DBNull.Value; }
            public System.DateTime FACTURE_TIMEDATE_DT { get { return (System.DateTime)this["FACTURE_TIMEDATE_DT"]; } set { this["FACTURE_TIMEDATE_DT"] = value; } }
            public bool IsFACTURE_TIMEDATE_DTNull() { return IsNull("FACTURE_TIMEDATE_DT"); }
            public void SetFACTURE_TIMEDATE_DTNull() { this["FACTURE_TIMEDATE_DT"] = DBNull.Value; }
            public int FACTURE_TOTAL_PRICE_IN { get { return (int)this["FACTURE_TOTAL_PRICE_IN"]; } set { this["FACTURE_TOTAL_PRICE_IN"] = value; } }
            public bool IsFACTURE_TOTAL_PRICE_INNull() { return IsNull("FACTURE_TOTAL_PRICE_IN"); }
            public void SetFACTURE_TOTAL_PRICE_INNull() { this["FACTURE_TOTAL_PRICE_IN"] = DBNull.Value; }
            public int FACTURE_WARE_TOTAL_PRICE_IN { get { return (int)this["FACTURE_WARE_TOTAL_PRICE_IN"]; } set { this["FACTURE_WARE_TOTAL_PRICE_IN"] = value; } }
            public bool IsFACTURE_WARE_TOTAL_PRICE_INNull() { return IsNull("FACTURE_WARE_TOTAL_PRICE_IN"); }
            public void SetFACTURE_WARE_TOTAL_PRICE_INNull() { this["FACTURE_WARE_TOTAL_PRICE_IN"] = DBNull.Value; }
            public int MEMBER_ID { get { return (int)this["MEMBER_ID"]; } set { this["MEMBER_ID"] = value; } }
            public bool IsMEMBER_IDNull() { return IsNull("MEMBER_ID"); }
            public void SetMEMBER_IDNull() { this["MEMBER_ID"] = DBNull.Value; }
            public int FACTURE_OUTPUT_ID { get { return (int)this["FACTURE_OUTPUT_ID"]; } set { this["FACTURE_OUTPUT_ID"] = value; } }
            public bool IsFACTURE_OUTPUT_IDNull() { return IsNull("FACTURE_OUTPUT_ID"); }
            public void SetFACTURE_OUTPUT_IDNull() { this["FACTURE_OUTPUT_ID"] = DBNull.Value; }
            public int USERS_ID { get { return (int)this["USERS_ID"]; } set { this["USERS_ID"] = value; } }
            public bool IsUSERS_IDNull() { return IsNull("USERS_ID"); }
            public void SetUSERS_IDNull() { this["USERS_ID"] = DBNull.Value; }
            public int FACTURE_SERVICE_KIND_IN { get { return (int)this["FACTURE_SERVICE_KIND_IN"]; } set { this["FACTURE_SERVICE_KIND_IN"] = value; } }
            public bool IsFACTURE_SERVICE_KIND_INNull() { return IsNull("FACTURE_SERVICE_KIND_IN"); }
            public void SetFACTURE_SERVICE_KIND_INNull() { this["FACTURE_SERVICE_KIND_IN"] = DBNull.Value; }
            public System.DateTime DeliverTime { get { return (System.DateTime)this["DeliverTime"]; } set { this["DeliverTime"] = value; } }
            public bool IsDeliverTimeNull() { return IsNull("DeliverTime"); }
            public void SetDeliverTimeNull() { this["DeliverTime"] = DBNull.Value; }
            /// <summary>
            /// The key is FACTURE_ID, not this int. Nothing in this set makes FactureNumber unique.
            /// </summary>
            public int FactureNumber { get { return (int)this["FactureNumber"]; } set { this["FactureNumber"] = value; } }
            public bool IsFactureNumberNull() { return IsNull("FactureNumber"); }
            public void SetFactureNumberNull() { this["FactureNumber"] = DBNull.Value; }
            public string FACTURE_READY_SMS_NUMBER { get { return (string)this["FACTURE_READY_SMS_NUMBER"]; } set { this["FACTURE_READY_SMS_NUMBER"] = value; } }
            public bool IsFACTURE_READY_SMS_NUMBERNull() { return IsNull("FACTURE_READY_SMS_NUMBER"); }
            public void SetFACTURE_READY_SMS_NUMBERNull() { this["FACTURE_READY_SMS_NUMBER"] = DBNull.Value; }
            public string PagerName { get { return (string)this["PagerName"]; } set { this["PagerName"] = value; } }
            public bool IsPagerNameNull() { return IsNull("PagerName"); }
            public void SetPagerNameNull() { this["PagerName"] = DBNull.Value; }
            public int FACTURE_OUTPUT_DELIVEREDBY_ID { get { return (int)this["FACTURE_OUTPUT_DELIVEREDBY_ID"]; } set { this["FACTURE_OUTPUT_DELIVEREDBY_ID"] = value; } }
            public bool IsFACTURE_OUTPUT_DELIVEREDBY_IDNull() { return IsNull("FACTURE_OUTPUT_DELIVEREDBY_ID"); }
            public void SetFACTURE_OUTPUT_DELIVEREDBY_IDNull() { this["FACTURE_OUTPUT_DELIVEREDBY_ID"] = DBNull.Value; }
            public int SOURCE_TYPE_ID { get { return (int)this["SOURCE_TYPE_ID"]; } set { this["SOURCE_TYPE_ID"] = value; } }
            public bool IsSOURCE_TYPE_IDNull() { return IsNull("SOURCE_TYPE_ID"); }
            public void SetSOURCE_TYPE_IDNull() { this["SOURCE_TYPE_ID"] = DBNull.Value; }
            public string FACTURE_KitchenDescription_VC { get { return (string)this["FACTURE_KitchenDescription_VC"]; } set { this["FACTURE_KitchenDescription_VC"] = value; } }
            public bool IsFACTURE_KitchenDescription_VCNull() { return IsNull("FACTURE_KitchenDescription_VC"); }
            public void SetFACTURE_KitchenDescription_VCNull() { this["FACTURE_KitchenDescription_VC"] = DBNull.Value; }
            /// <summary>
            /// These three accessors return null when the foreign id is DBNull or the parent row
            /// was not loaded into this set.
            /// </summary>
            public MEMBERRow MEMBERRow { get { return (MEMBERRow)GetParentRow("MEMBER_FACTURE"); } }
            public FACTURE_OUTPUTRow FACTURE_OUTPUTRow { get { return (FACTURE_OUTPUTRow)GetParentRow("FACTURE_OUTPUT_FACTURE"); } }
            public USERSRow USERSRow { get { return (USERSRow)GetParentRow("USERS_FACTURE"); } }
        }

        /// <summary>
        /// Facture lines keyed by FACTURE_CONTAINER_ID. A line is a child of FACTURE and WARE, and
        /// the parent of FACTURE_CONTAINER_DESCRIPTION.
        /// </summary>
        public class FACTURE_CONTAINERDataTable : DataTable, IEnumerable<FACTURE_CONTAINERRow>
        {
            public FACTURE_CONTAINERDataTable() : base("FACTURE_CONTAINER")
            {
                // These three description columns sit on the line itself, beside any linked rows
                // in FACTURE_CONTAINER_DESCRIPTION. GetFactureContainerDescription reads only
                // FACTURE_CONTAINER_DESCRIPTION_VC.
                Columns.Add("FACTURE_CONTAINER_DESCRIPTION_ID", typeof(int));
                Columns.Add("FACTURE_CONTAINER_DESCRIPTION_PRICE_IN", typeof(int));
                Columns.Add("FACTURE_CONTAINER_DESCRIPTION_VC", typeof(string));
                Columns.Add("FACTURE_CONTAINER_ID", typeof(int));
                Columns.Add("FACTURE_CONTAINER_IS_CHANGED_BL", typeof(bool));
                Columns.Add("FACTURE_CONTAINER_LAST_VERSION_ID", typeof(int));
                // Both quantities are double, so values such as 1.5 are kept. Nothing in this set
                // derives one from the other.
                Columns.Add("FACTURE_CONTAINER_PREVIOUS_WARE_QUANTITY_VC", typeof(double));
                Columns.Add("FACTURE_CONTAINER_WARE_PRICE_IN", typeof(int));
                Columns.Add("FACTURE_CONTAINER_WARE_QUANTITY_VC", typeof(double));
                // A plain column, not an expression. It is not built from the linked description
                // rows by this class.
                Columns.Add("ALL_DESCRIPTIONS_VC", typeof(string));
                Columns.Add("FACTURE_ID", typeof(int));
                Columns.Add("WARE_ID", typeof(int));
                // FACTURE_CONTAINER_ID is at zero-based position 3. FACTURE_ID is at 10 and
                // WARE_ID at 11.
                PrimaryKey = new[] { Columns["FACTURE_CONTAINER_ID"] };
            }

            public FACTURE_CONTAINERRow this[int index] { get { return (FACTURE_CONTAINERRow)Rows[index]; } }
            public int Count { get { return Rows.Count; } }
            public FACTURE_CONTAINERRow NewFACTURE_CONTAINERRow() { return (FACTURE_CONTAINERRow)NewRow(); }
            /// <summary>
            /// Positional: at least 4 values are needed to set the key, and 12 to set WARE_ID. A
            /// DataRow argument is replaced by its first column.
            /// </summary>
            public FACTURE_CONTAINERRow AddFACTURE_CONTAINERRow(params object[] values) { for (int i = 0; i < values.Length; i++) { if (values[i] is DataRow) values[i] = ((DataRow)values[i])[0]; } return (FACTURE_CONTAINERRow)Rows.Add(values); }
            public void AddFACTURE_CONTAINERRow(FACTURE_CONTAINERRow row) { Rows.Add(row); }
            public void RemoveFACTURE_CONTAINERRow(FACTURE_CONTAINERRow row) { Rows.Remove(row); }
            /// <summary>
            /// Returns null for an unknown line id.
            /// </summary>
            public FACTURE_CONTAINERRow FindByFACTURE_CONTAINER_ID(int FACTURE_CONTAINER_ID) { return (FACTURE_CONTAINERRow)Rows.Find(FACTURE_CONTAINER_ID); }
            protected override Type GetRowType() { return typeof(FACTURE_CONTAINERRow); }
            /// <summary>
            /// The typed row created here is what the casts in this table and in
            /// GetFACTURE_CONTAINER_DESCRIPTIONRows depend on.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new FACTURE_CONTAINERRow(builder); }
            public IEnumerator<FACTURE_CONTAINERRow> GetEnumerator() { foreach (FACTURE_CONTAINERRow row in Rows) yield return row; }
            IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        }

        /// <summary>
        /// Getters throw on DBNull, including the double quantities and the IS_CHANGED flag. Check
        /// the Is...Null pair first.
        /// </summary>
        public class FACTURE_CONTAINERRow : DataRow
        {
            internal FACTURE_CONTAINERRow(DataRowBuilder builder) : base(builder) { }
            public int FACTURE_CONTAINER_DESCRIPTION_ID { get { return (int)this["FACTURE_CONTAINER_DESCRIPTION_ID"]; } set { this["FACTURE_CONTAINER_DESCRIPTION_ID"] = value; } }
            public bool IsFACTURE_CONTAINER_DESCRIPTION_IDNull() { return IsNull("FACTURE_CONTAINER_DESCRIPTION_ID"); }
            public void SetFACTURE_CONTAINER_DESCRIPTION_IDNull() { this["FACTURE_CONTAINER_DESCRIPTION_ID"] = DBNull.Value; }
            public int FACTURE_CONTAINER_DESCRIPTION_PRICE_IN { get { return (int)this["FACTURE_CONTAINER_DESCRIPTION_PRICE_IN"]; } set { this["FACTURE_CONTAINER_DESCRIPTION_PRICE_IN"] = value; } }
            public bool IsFACTURE_CONTAINER_DESCRIPTION_PRICE_INNull() { return IsNull("FACTURE_CONTAINER_DESCRIPTION_PRICE_IN"); }
            public void SetFACTURE_CONTAINER_DESCRIPTION_PRICE_INNull() { this["FACTURE_CONTAINER_DESCRIPTION_PRICE_IN"] = DBNull.Value; }
            public string FACTURE_CONTAINER_DESCRIPTION_VC { get { return (string)this["FACTURE_CONTAINER_DESCRIPTION_VC"]; } set { this["FACTURE_CONTAINER_DESCRIPTION_VC"] = value; } }
            public bool IsFACTURE_CONTAINER_DESCRIPTION_VCNull() { return IsNull("FACTURE_CONTAINER_DESCRIPTION_VC"); }
            public void SetFACTURE_CONTAINER_DESCRIPTION_VCNull() { this["FACTURE_CONTAINER_DESCRIPTION_VC"] = DBNull.Value; }
            public int FACTURE_CONTAINER_ID { get { return (int)this["FACTURE_CONTAINER_ID"]; } set { this["FACTURE_CONTAINER_ID"] = value; } }
            public bool IsFACTURE_CONTAINER_IDNull() { return IsNull("FACTURE_CONTAINER_ID"); }
            public void SetFACTURE_CONTAINER_IDNull() { this["FACTURE_CONTAINER_ID"] = DBNull.Value; }
            public bool FACTURE_CONTAINER_IS_CHANGED_BL { get { return (bool)this["FACTURE_CONTAINER_IS_CHANGED_BL"]; } set { this["FACTURE_CONTAINER_IS_CHANGED_BL"] = value; } }
            public bool IsFACTURE_CONTAINER_IS_CHANGED_BLNull() { return IsNull("FACTURE_CONTAINER_IS_CHANGED_BL"); }
            public void SetFACTURE_CONTAINER_IS_CHANGED_BLNull() { this["FACTURE_CONTAINER_IS_CHANGED_BL"] = DBNull.Value; }
            public int FACTURE_CONTAINER_LAST_VERSION_ID { get { return (int)this["FACTURE_CONTAINER_LAST_VERSION_ID"]; } set { this["FACTURE_CONTAINER_LAST_VERSION_ID"] = value; } }
            public bool IsFACTURE_CONTAINER_LAST_VERSION_IDNull() { return IsNull("FACTURE_CONTAINER_LAST_VERSION_ID"); }
            public void SetFACTURE_CONTAINER_LAST_VERSION_IDNull() { this["FACTURE_CONTAINER_LAST_VERSION_ID"] = DBNull.Value; }
            public double FACTURE_CONTAINER_PREVIOUS_WARE_QUANTITY_VC { get { return (double)this["FACTURE_CONTAINER_PREVIOUS_WARE_QUANTITY_VC"]; } set { this["FACTURE_CONTAINER_PREVIOUS_WARE_QUANTITY_VC"] = value; } }
            public bool IsFACTURE_CONTAINER_PREVIOUS_WARE_QUANTITY_VCNull() { return IsNull("FACTURE_CONTAINER_PREVIOUS_WARE_QUANTITY_VC"); }
            public void SetFACTURE_CONTAINER_PREVIOUS_WARE_QUANTITY_VCNull() { this["FACTURE_CONTAINER_PREVIOUS_WARE_QUANTITY_VC"] = DBNull.Value; }
            public int FACTURE_CONTAINER_WARE_PRICE_IN { get { return (int)this["FACTURE_CONTAINER_WARE_PRICE_IN"]; } set { this["FACTURE_CONTAINER_WARE_PRICE_IN"] = value; } }
            public bool IsFACTURE_CONTAINER_WARE_PRICE_INNull() { return IsNull("FACTURE_CONTAINER_WARE_PRICE_IN"); }
            public void SetFACTURE_CONTAINER_WARE_PRICE_INNull() { this["FACTURE_CONTAINER_WARE_PRICE_IN"] = DBNull.Value; }
            public double FACTURE_CONTAINER_WARE_QUANTITY_VC { get { return (double)this["FACTURE_CONTAINER_WARE_QUANTITY_VC"]; } set { this["FACTURE_CONTAINER_WARE_QUANTITY_VC"] = value; } }
            public bool IsFACTURE_CONTAINER_WARE_QUANTITY_VCNull() { return IsNull("FACTURE_CONTAINER_WARE_QUANTITY_VC"); }
            public void SetFACTURE_CONTAINER_WARE_QUANTITY_VCNull() { this["FACTURE_CONTAINER_WARE_QUANTITY_VC"] = DBNull.Value; }
            public string ALL_DESCRIPTIONS_VC { get { return (string)this["ALL_DESCRIPTIONS_VC"]; } set { this["ALL_DESCRIPTIONS_VC"] = value; } }
            public bool IsALL_DESCRIPTIONS_VCNull() { return IsNull("ALL_DESCRIPTIONS_VC"); }
            public void SetALL_DESCRIPTIONS_VCNull() { this["ALL_DESCRIPTIONS_VC"] = DBNull.Value; }
            public int FACTURE_ID { get { return (int)this["FACTURE_ID"]; } set { this["FACTURE_ID"] = value; } }
            public bool IsFACTURE_IDNull() { return IsNull("FACTURE_ID"); }
            public void SetFACTURE_IDNull() { this["FACTURE_ID"] = DBNull.Value; }
            public int WARE_ID { get { return (int)this["WARE_ID"]; } set { this["WARE_ID"] = value; } }
            public bool IsWARE_IDNull() { return IsNull("WARE_ID"); }
            public void SetWARE_IDNull() { this["WARE_ID"] = DBNull.Value; }
            /// <summary>
            /// Both return null when the foreign id is DBNull or the parent is not in the set.
            /// </summary>
            public FACTURERow FACTURERow { get { return (FACTURERow)GetParentRow("FACTURE_FACTURE_CONTAINER"); } }
            public WARERow WARERow { get { return (WARERow)GetParentRow("WARE_FACTURE_CONTAINER"); } }
            /// <summary>
            /// Returns an empty array, not null, when the line has no linked descriptions. The
            /// array cast works because the child table's GetRowType makes GetChildRows build a
            /// FACTURE_CONTAINER_DESCRIPTIONRow array.
            /// </summary>
            public FACTURE_CONTAINER_DESCRIPTIONRow[] GetFACTURE_CONTAINER_DESCRIPTIONRows() { return (FACTURE_CONTAINER_DESCRIPTIONRow[])GetChildRows("FACTURE_CONTAINER_FACTURE_CONTAINER_DESCRIPTION"); }
            /// <summary>The line's own description text, empty when it has none.</summary>
            public string GetFactureContainerDescription() { return IsFACTURE_CONTAINER_DESCRIPTION_VCNull() ? "" : FACTURE_CONTAINER_DESCRIPTION_VC; }
            /// <summary>True when the line has a description text or linked descriptions.</summary>
            public bool HasAnyDescription() { return !string.IsNullOrWhiteSpace(GetFactureContainerDescription()) || GetFACTURE_CONTAINER_DESCRIPTIONRows().Length > 0; }
        }

        /// <summary>
        /// Wares keyed by WARE_ID. Each is a child of GIVE_FOOD_PLACE and the parent of facture
        /// lines.
        /// </summary>
        public class WAREDataTable : DataTable, IEnumerable<WARERow>
        {
            public WAREDataTable() : base("WARE")
            {
                Columns.Add("WARE_ACTIVE_BL", typeof(bool));
                Columns.Add("WARE_BARCODE_VC", typeof(string));
                Columns.Add("WARE_CATEGORY_ID", typeof(int));
                Columns.Add("WARE_CATEGORY_TYPE_ID", typeof(int));
                Columns.Add("WARE_DESCRIPTION_VC", typeof(string));
                Columns.Add("WARE_ID", typeof(int));
                Columns.Add("WARE_KEYBOARD_VC", typeof(string));
                Columns.Add("WARE_NAME_VC", typeof(string));
                // The price is an int, while WARE_QUANTITY_VC below is a double.
                Columns.Add("WARE_PRICE_IN", typeof(int));
                Columns.Add("WARE_PRINT_LABEL_BL", typeof(bool));
                Columns.Add("WARE_QUANTITY_VC", typeof(double));
                Columns.Add("WARE_SIZE_IN", typeof(int));
                Columns.Add("WARE_TIMEDATE_DT", typeof(System.DateTime));
                // The child column of GIVE_FOOD_PLACE_WARE, at zero-based position 13. WARE_ID is
                // at position 5.
                Columns.Add("GIVE_FOOD_PLACE_ID", typeof(int));
                PrimaryKey = new[] { Columns["WARE_ID"] };
            }

            public WARERow this[int index] { get { return (WARERow)Rows[index]; } }
            public int Count { get { return Rows.Count; } }
            public WARERow NewWARERow() { return (WARERow)NewRow(); }
            /// <summary>
            /// Positional: the key at position 5 needs at least 6 values. A DataRow argument is
            /// replaced by its first column.
            /// </summary>
            public WARERow AddWARERow(params object[] values) { for (int i = 0; i < values.Length; i++) { if (values[i] is DataRow) values[i] = ((DataRow)values[i])[0]; } return (WARERow)Rows.Add(values); }
            public void AddWARERow(WARERow row) { Rows.Add(row); }
            public void RemoveWARERow(WARERow row) { Rows.Remove(row); }
            /// <summary>
            /// Returns null for an unknown ware id.
            /// </summary>
            public WARERow FindByWARE_ID(int WARE_ID) { return (WARERow)Rows.Find(WARE_ID); }
            protected override Type GetRowType() { return typeof(WARERow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new WARERow(builder); }
            public IEnumerator<WARERow> GetEnumerator() { foreach (WARERow row in Rows) yield return row; }
            IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        }

        public class WARERow : DataRow
        {
            internal WARERow(DataRowBuilder builder) : base(builder) { }
            public bool WARE_ACTIVE_BL { get { return (bool)this["WARE_ACTIVE_BL"]; } set { this["WARE_ACTIVE_BL"] = value; } }
            public bool IsWARE_ACTIVE_BLNull() { return IsNull("WARE_ACTIVE_BL"); }
            public void SetWARE_ACTIVE_BLNull() { this["WARE_ACTIVE_BL"] = DBNull.Value; }
            public string WARE_BARCODE_VC { get { return (string)this["WARE_BARCODE_VC"]; } set { this["WARE_BARCODE_VC"] = value; } }
            public bool IsWARE_BARCODE_VCNull() { return IsNull("WARE_BARCODE_VC"); }
            public void SetWARE_BARCODE_VCNull() { this["WARE_BARCODE_VC"] = DBNull.Value; }
            public int WARE_CATEGORY_ID { get { return (int)this["WARE_CATEGORY_ID"]; } set { this["WARE_CATEGORY_ID"] = value; } }
            public bool IsWARE_CATEGORY_IDNull() { return IsNull("WARE_CATEGORY_ID"); }
            public void SetWARE_CATEGORY_IDNull() { this["WARE_CATEGORY_ID"] = DBNull.Value; }
            public int WARE_CATEGORY_TYPE_ID { get { return (int)this["WARE_CATEGORY_TYPE_ID"]; } set { this["WARE_CATEGORY_TYPE_ID"] = value; } }
            public bool IsWARE_CATEGORY_TYPE_IDNull() { return IsNull("WARE_CATEGORY_TYPE_ID"); }
            public void SetWARE_CATEGORY_TYPE_IDNull() { this["WARE_CATEGORY_TYPE_ID"] = DBNull.Value; }
            public string WARE_DESCRIPTION_VC { get { return (string)this["WARE_DESCRIPTION_VC"]; } set { this["WARE_DESCRIPTION_VC"] = value; } }
            public bool IsWARE_DESCRIPTION_VCNull() { return IsNull("WARE_DESCRIPTION_VC"); }
            public void SetWARE_DESCRIPTION_VCNull() { this["WARE_DESCRIPTION_VC"] = DBNull.Value; }
            public int WARE_ID { get { return (int)this["WARE_ID"]; } set { this["WARE_ID"] = value; } }
            public bool IsWARE_IDNull() { return IsNull("WARE_ID"); }
            public void SetWARE_IDNull() { this["WARE_ID"] = DBNull.Value; }
            public string WARE_KEYBOARD_VC { get { return (string)this["WARE_KEYBOARD_VC"]; } set { this["WARE_KEYBOARD_VC"] = value; } }
            public bool IsWARE_KEYBOARD_VCNull() { return IsNull("WARE_KEYBOARD_VC"); }
            public void SetWARE_KEYBOARD_VCNull() { this["WARE_KEYBOARD_VC"] = DBNull.Value; }
            public string WARE_NAME_VC { get { return (string)this["WARE_NAME_VC"]; } set { this["WARE_NAME_VC"] = value; } }
            public bool IsWARE_NAME_VCNull() { return IsNull("WARE_NAME_VC"); }
            public void SetWARE_NAME_VCNull() { this["WARE_NAME_VC"] = DBNull.Value; }
            public int WARE_PRICE_IN { get { return (int)this["WARE_PRICE_IN"]; } set { this["WARE_PRICE_IN"] = value; } }
            public bool IsWARE_PRICE_INNull() { return IsNull("WARE_PRICE_IN"); }
            public void SetWARE_PRICE_INNull() { this["WARE_PRICE_IN"] = DBNull.Value; }
            public bool WARE_PRINT_LABEL_BL { get { return (bool)this["WARE_PRINT_LABEL_BL"]; } set { this["WARE_PRINT_LABEL_BL"] = value; } }
            public bool IsWARE_PRINT_LABEL_BLNull() { return IsNull("WARE_PRINT_LABEL_BL"); }
            public void SetWARE_PRINT_LABEL_BLNull() { this["WARE_PRINT_LABEL_BL"] = DBNull.Value; }
            public double WARE_QUANTITY_VC { get { return (double)this["WARE_QUANTITY_VC"]; } set { this["WARE_QUANTITY_VC"] = value; } }
            public bool IsWARE_QUANTITY_VCNull() { return IsNull("WARE_QUANTITY_VC"); }
            public void SetWARE_QUANTITY_VCNull() { this["WARE_QUANTITY_VC"] = DBNull.Value; }
            public int WARE_SIZE_IN { get { return (int)this["WARE_SIZE_IN"]; } set { this["WARE_SIZE_IN"] = value; } }
            public bool IsWARE_SIZE_INNull() { return IsNull("WARE_SIZE_IN"); }
            public void SetWARE_SIZE_INNull() { this["WARE_SIZE_IN"] = DBNull.Value; }
            public System.DateTime WARE_TIMEDATE_DT { get { return (System.DateTime)this["WARE_TIMEDATE_DT"]; } set { this["WARE_TIMEDATE_DT"] = value; } }
            public bool IsWARE_TIMEDATE_DTNull() { return IsNull("WARE_TIMEDATE_DT"); }
            public void SetWARE_TIMEDATE_DTNull() { this["WARE_TIMEDATE_DT"] = DBNull.Value; }
            public int GIVE_FOOD_PLACE_ID { get { return (int)this["GIVE_FOOD_PLACE_ID"]; } set { this["GIVE_FOOD_PLACE_ID"] = value; } }
            public bool IsGIVE_FOOD_PLACE_IDNull() { return IsNull("GIVE_FOOD_PLACE_ID"); }
            public void SetGIVE_FOOD_PLACE_IDNull() { this["GIVE_FOOD_PLACE_ID"] = DBNull.Value; }
            /// <summary>
            /// Returns null when GIVE_FOOD_PLACE_ID is DBNull or that place is not loaded.
            /// </summary>
            public GIVE_FOOD_PLACERow GIVE_FOOD_PLACERow { get { return (GIVE_FOOD_PLACERow)GetParentRow("GIVE_FOOD_PLACE_WARE"); } }
        }

        /// <summary>
        /// Keyed by GIVE_FOOD_PLACE_ID and parent of WARE and the link table. There is no typed
        /// child accessor, so its wares come from GetChildRows("GIVE_FOOD_PLACE_WARE").
        /// </summary>
        public class GIVE_FOOD_PLACEDataTable : DataTable, IEnumerable<GIVE_FOOD_PLACERow>
        {
            public GIVE_FOOD_PLACEDataTable() : base("GIVE_FOOD_PLACE")
            {
                Columns.Add("GIVE_FOOD_PLACE_ID", typeof(int));
                Columns.Add("GIVE_FOOD_PLACE_NAME_VC", typeof(string));
                Columns.Add("GIVE_FOOD_PLACE_PRINTER_NAME_VC", typeof(string));
                // A bool whose getter throws on DBNull rather than reading as false.
                Columns.Add("IS_PRINTER_SEPARATED_BY_FACTURE_OUTPUT_KIND_BL", typeof(bool));
                PrimaryKey = new[] { Columns["GIVE_FOOD_PLACE_ID"] };
            }

            public GIVE_FOOD_PLACERow this[int index] { get { return (GIVE_FOOD_PLACERow)Rows[index]; } }
            public int Count { get { return Rows.Count; } }
            public GIVE_FOOD_PLACERow NewGIVE_FOOD_PLACERow() { return (GIVE_FOOD_PLACERow)NewRow(); }
            public GIVE_FOOD_PLACERow AddGIVE_FOOD_PLACERow(params object[] values) { for (int i = 0; i < values.Length; i++) { if (values[i] is DataRow) values[i] = ((DataRow)values[i])[0]; } return (GIVE_FOOD_PLACERow)Rows.Add(values); }
            public void AddGIVE_FOOD_PLACERow(GIVE_FOOD_PLACERow row) { Rows.Add(row); }
            public void RemoveGIVE_FOOD_PLACERow(GIVE_FOOD_PLACERow row) { Rows.Remove(row); }
            /// <summary>
            /// Returns null for an unknown id.
            /// </summary>
            public GIVE_FOOD_PLACERow FindByGIVE_FOOD_PLACE_ID(int GIVE_FOOD_PLACE_ID) { return (GIVE_FOOD_PLACERow)Rows.Find(GIVE_FOOD_PLACE_ID); }
            protected override Type GetRowType() { return typeof(GIVE_FOOD_PLACERow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new GIVE_FOOD_PLACERow(builder); }
            public IEnumerator<GIVE_FOOD_PLACERow> GetEnumerator() { foreach (GIVE_FOOD_PLACERow row in Rows) yield return row; }
            IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        }

        public class GIVE_FOOD_PLACERow : DataRow
        {
            internal GIVE_FOOD_PLACERow(DataRowBuilder builder) : base(builder) { }
            public int GIVE_FOOD_PLACE_ID { get { return (int)this["GIVE_FOOD_PLACE_ID"]; } set { this["GIVE_FOOD_PLACE_ID"] = value; } }
            public bool IsGIVE_FOOD_PLACE_IDNull() { return IsNull("GIVE_FOOD_PLACE_ID"); }
            public void SetGIVE_FOOD_PLACE_IDNull() { this["GIVE_FOOD_PLACE_ID"] = DBNull.Value; }
            public string GIVE_FOOD_PLACE_NAME_VC { get { return (string)this["GIVE_FOOD_PLACE_NAME_VC"]; } set { this["GIVE_FOOD_PLACE_NAME_VC"] = value; } }
            public bool IsGIVE_FOOD_PLACE_NAME_VCNull() { return IsNull("GIVE_FOOD_PLACE_NAME_VC"); }
            public void SetGIVE_FOOD_PLACE_NAME_VCNull() { this["GIVE_FOOD_PLACE_NAME_VC"] = DBNull.Value; }
            public string GIVE_FOOD_PLACE_PRINTER_NAME_VC { get { return (string)this["GIVE_FOOD_PLACE_PRINTER_NAME_VC"]; } set { this["GIVE_FOOD_PLACE_PRINTER_NAME_VC"] = value; } }
            public bool IsGIVE_FOOD_PLACE_PRINTER_NAME_VCNull() { return IsNull("GIVE_FOOD_PLACE_PRINTER_NAME_VC"); }
            public void SetGIVE_FOOD_PLACE_PRINTER_NAME_VCNull() { this["GIVE_FOOD_PLACE_PRINTER_NAME_VC"] = DBNull.Value; }
            public bool IS_PRINTER_SEPARATED_BY_FACTURE_OUTPUT_KIND_BL { get { return (bool)this["IS_PRINTER_SEPARATED_BY_FACTURE_OUTPUT_KIND_BL"]; } set { this["IS_PRINTER_SEPARATED_BY_FACTURE_OUTPUT_KIND_BL"] = value; } }
            public bool IsIS_PRINTER_SEPARATED_BY_FACTURE_OUTPUT_KIND_BLNull() { return IsNull("IS_PRINTER_SEPARATED_BY_FACTURE_OUTPUT_KIND_BL"); }
            public void SetIS_PRINTER_SEPARATED_BY_FACTURE_OUTPUT_KIND_BLNull() { this["IS_PRINTER_SEPARATED_BY_FACTURE_OUTPUT_KIND_BL"] = DBNull.Value; }
        }

        /// <summary>
        /// Members keyed by MEMBER_ID, which sits at position 1, after the address. A member is the
        /// parent of FACTURE and a child of REGION and MEMBER_KIND.
        /// </summary>
        public class MEMBERDataTable : DataTable, IEnumerable<MEMBERRow>
        {
            public MEMBERDataTable() : base("MEMBER")
            {
                Columns.Add("MEMBER_ADDRESS_VC", typeof(string));
                Columns.Add("MEMBER_ID", typeof(int));
                Columns.Add("MEMBER_MOBILE_VC", typeof(string));
                Columns.Add("MEMBER_NAME_VC", typeof(string));
                Columns.Add("MEMBER_TELL_VC", typeof(string));
                Columns.Add("REGION_ID", typeof(int));
                Columns.Add("MEMBER_KIND_ID", typeof(int));
                // Held as string, unlike the int ids around it.
                Columns.Add("MarketerId", typeof(string));
                PrimaryKey = new[] { Columns["MEMBER_ID"] };
            }

            public MEMBERRow this[int index] { get { return (MEMBERRow)Rows[index]; } }
            public int Count { get { return Rows.Count; } }
            public MEMBERRow NewMEMBERRow() { return (MEMBERRow)NewRow(); }
            /// <summary>
            /// Positional: the key at position 1 needs at least 2 values. A DataRow argument
            /// becomes its first column, MEMBER_ADDRESS_VC.
            /// </summary>
            public MEMBERRow AddMEMBERRow(params object[] values) { for (int i = 0; i < values.Length; i++) { if (values[i] is DataRow) values[i] = ((DataRow)values[i])[0]; } return (MEMBERRow)Rows.Add(values); }
            public void AddMEMBERRow(MEMBERRow row) { Rows.Add(row); }
            public void RemoveMEMBERRow(MEMBERRow row) { Rows.Remove(row); }
            /// <summary>
            /// Returns null for an unknown member id.
            /// </summary>
            public MEMBERRow FindByMEMBER_ID(int MEMBER_ID) { return (MEMBERRow)Rows.Find(MEMBER_ID); }
            protected override Type GetRowType() { return typeof(MEMBERRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new MEMBERRow(builder); }
            public IEnumerator<MEMBERRow> GetEnumerator() { foreach (MEMBERRow row in Rows) yield return row; }
            IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        }

        public class MEMBERRow : DataRow
        {
            internal MEMBERRow(DataRowBuilder builder) : base(builder) { }
            public string MEMBER_ADDRESS_VC { get { return (string)this["MEMBER_ADDRESS_VC"]; } set { this["MEMBER_ADDRESS_VC"] = value; } }
            public bool IsMEMBER_ADDRESS_VCNull() { return IsNull("MEMBER_ADDRESS_VC"); }
            public void SetMEMBER_ADDRESS_VCNull() { this["MEMBER_ADDRESS_VC"] = DBNull.Value; }
            public int MEMBER_ID { get { return (int)this["MEMBER_ID"]; } set { this["MEMBER_ID"] = value; } }
            public bool IsMEMBER_IDNull() { return IsNull("MEMBER_ID"); }
            public void SetMEMBER_IDNull() { this["MEMBER_ID"] = DBNull.Value; }
            public string MEMBER_MOBILE_VC { get { return (string)this["MEMBER_MOBILE_VC"]; } set { this["MEMBER_MOBILE_VC"] = value; } }
            public bool IsMEMBER_MOBILE_VCNull() { return IsNull("MEMBER_MOBILE_VC"); }
            public void SetMEMBER_MOBILE_VCNull() { this["MEMBER_MOBILE_VC"] = DBNull.Value; }
            public string MEMBER_NAME_VC { get { return (string)this["MEMBER_NAME_VC"]; } set { this["MEMBER_NAME_VC"] = value; } }
            public bool IsMEMBER_NAME_VCNull() { return IsNull("MEMBER_NAME_VC"); }
            public void SetMEMBER_NAME_VCNull() { this["MEMBER_NAME_VC"] = DBNull.Value; }
            public string MEMBER_TELL_VC { get { return (string)this["MEMBER_TELL_VC"]; } set { this["MEMBER_TELL_VC"] = value; } }
            public bool IsMEMBER_TELL_VCNull() { return IsNull("MEMBER_TELL_VC"); }
            public void SetMEMBER_TELL_VCNull() { this["MEMBER_TELL_VC"] = DBNull.Value; }
            public int REGION_ID { get { return (int)this["REGION_ID"]; } set { this["REGION_ID"] = value; } }
            public bool IsREGION_IDNull() { return IsNull("REGION_ID"); }
            public void SetREGION_IDNull() { this["REGION_ID"] = DBNull.Value; }
            public int MEMBER_KIND_ID { get { return (int)this["MEMBER_KIND_ID"]; } set { this["MEMBER_KIND_ID"] = value; } }
            public bool IsMEMBER_KIND_IDNull() { return IsNull("MEMBER_KIND_ID"); }
            public void SetMEMBER_KIND_IDNull() { this["MEMBER_KIND_ID"] = DBNull.Value; }
            public string MarketerId { get { return (string)this["MarketerId"]; } set { this["MarketerId"] = value; } }
            public bool IsMarketerIdNull() { return IsNull("MarketerId"); }
            public void SetMarketerIdNull() { this["MarketerId"] = DBNull.Value; }
            public REGIONRow REGIONRow { get { return (REGIONRow)GetParentRow("REGION_MEMBER"); } }
            public MEMBER_KINDRow MEMBER_KINDRow { get { return (MEMBER_KINDRow)GetParentRow("MEMBER_KIND_MEMBER"); } }
        }

        /// <summary>
        /// Lookup keyed by MEMBER_KIND_ID and parent of MEMBER through MEMBER_KIND_MEMBER.
        /// </summary>
        public class MEMBER_KINDDataTable : DataTable, IEnumerable<MEMBER_KINDRow>
        {
            public MEMBER_KINDDataTable() : base("MEMBER_KIND")
            {
                Columns.Add("MEMBER_KIND_ID", typeof(int));
                Columns.Add("MEMBER_KIND_NAME_VC", typeof(string));
                PrimaryKey = new[] { Columns["MEMBER_KIND_ID"] };
            }

            public MEMBER_KINDRow this[int index] { get { return (MEMBER_KINDRow)Rows[index]; } }
            public int Count { get { return Rows.Count; } }
            public MEMBER_KINDRow NewMEMBER_KINDRow() { return (MEMBER_KINDRow)NewRow(); }
            public MEMBER_KINDRow AddMEMBER_KINDRow(params object[] values) { for (int i = 0; i < values.Length; i++) { if (values[i] is DataRow) values[i] = ((DataRow)values[i])[0]; } return (MEMBER_KINDRow)Rows.Add(values); }
            public void AddMEMBER_KINDRow(MEMBER_KINDRow row) { Rows.Add(row); }
            public void RemoveMEMBER_KINDRow(MEMBER_KINDRow row) { Rows.Remove(row); }
            public MEMBER_KINDRow FindByMEMBER_KIND_ID(int MEMBER_KIND_ID) { return (MEMBER_KINDRow)Rows.Find(MEMBER_KIND_ID); }
            protected override Type GetRowType() { return typeof(MEMBER_KINDRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new MEMBER_KINDRow(builder); }
            public IEnumerator<MEMBER_KINDRow> GetEnumerator() { foreach (MEMBER_KINDRow row in Rows) yield return row; }
            IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        }

        public class MEMBER_KINDRow : DataRow
        {
            internal MEMBER_KINDRow(DataRowBuilder builder) : base(builder) { }
            public int MEMBER_KIND_ID { get { return (int)this["MEMBER_KIND_ID"]; } set { this["MEMBER_KIND_ID"] = value; } }
            public bool IsMEMBER_KIND_IDNull() { return IsNull("MEMBER_KIND_ID"); }
            public void SetMEMBER_KIND_IDNull() { this["MEMBER_KIND_ID"] = DBNull.Value; }
            public string MEMBER_KIND_NAME_VC { get { return (string)this["MEMBER_KIND_NAME_VC"]; } set { this["MEMBER_KIND_NAME_VC"] = value; } }
            public bool IsMEMBER_KIND_NAME_VCNull() { return IsNull("MEMBER_KIND_NAME_VC"); }
            public void SetMEMBER_KIND_NAME_VCNull() { this["MEMBER_KIND_NAME_VC"] = DBNull.Value; }
        }

        /// <summary>
        /// Lookup keyed by REGION_ID and parent of MEMBER through REGION_MEMBER.
        /// </summary>
        public class REGIONDataTable : DataTable, IEnumerable<REGIONRow>
        {
            public REGIONDataTable() : base("REGION")
            {
                Columns.Add("REGION_ID", typeof(int));
                Columns.Add("REGION_NAME_VC", typeof(string));
                PrimaryKey = new[] { Columns["REGION_ID"] };
            }

            public REGIONRow this[int index] { get { return (REGIONRow)Rows[index]; } }
            public int Count { get { return Rows.Count; } }
            public REGIONRow NewREGIONRow() { return (REGIONRow)NewRow(); }
            public REGIONRow AddREGIONRow(params object[] values) { for (int i = 0; i < values.Length; i++) { if (values[i] is DataRow) values[i] = ((DataRow)values[i])[0]; } return (REGIONRow)Rows.Add(values); }
            public void AddREGIONRow(REGIONRow row) { Rows.Add(row); }
            public void RemoveREGIONRow(REGIONRow row) { Rows.Remove(row); }
            public REGIONRow FindByREGION_ID(int REGION_ID) { return (REGIONRow)Rows.Find(REGION_ID); }
            protected override Type GetRowType() { return typeof(REGIONRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new REGIONRow(builder); }
            public IEnumerator<REGIONRow> GetEnumerator() { foreach (REGIONRow row in Rows) yield return row; }
            IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        }

        public class REGIONRow : DataRow
        {
            internal REGIONRow(DataRowBuilder builder) : base(builder) { }
            public int REGION_ID { get { return (int)this["REGION_ID"]; } set { this["REGION_ID"] = value; } }
            public bool IsREGION_IDNull() { return IsNull("REGION_ID"); }
            public void SetREGION_IDNull() { this["REGION_ID"] = DBNull.Value; }
            public string REGION_NAME_VC { get { return (string)this["REGION_NAME_VC"]; } set { this["REGION_NAME_VC"] = value; } }
            public bool IsREGION_NAME_VCNull() { return IsNull("REGION_NAME_VC"); }
            public void SetREGION_NAME_VCNull() { this["REGION_NAME_VC"] = DBNull.Value; }
        }

        /// <summary>
        /// Outputs keyed by FACTURE_OUTPUT_ID at position 1. An output is the parent of FACTURE and
        /// a child of FACTURE_OUTPUT_KIND.
        /// </summary>
        public class FACTURE_OUTPUTDataTable : DataTable, IEnumerable<FACTURE_OUTPUTRow>
        {
            public FACTURE_OUTPUTDataTable() : base("FACTURE_OUTPUT")
            {
                Columns.Add("FACTURE_OUTPUT_DELIVEREDBY_ID", typeof(int));
                Columns.Add("FACTURE_OUTPUT_ID", typeof(int));
                Columns.Add("FACTURE_OUTPUT_NAME_VC", typeof(string));
                Columns.Add("FACTURE_OUTPUT_KIND_ID", typeof(int));
                PrimaryKey = new[] { Columns["FACTURE_OUTPUT_ID"] };
            }

            public FACTURE_OUTPUTRow this[int index] { get { return (FACTURE_OUTPUTRow)Rows[index]; } }
            public int Count { get { return Rows.Count; } }
            public FACTURE_OUTPUTRow NewFACTURE_OUTPUTRow() { return (FACTURE_OUTPUTRow)NewRow(); }
            public FACTURE_OUTPUTRow AddFACTURE_OUTPUTRow(params object[] values) { for (int i = 0; i < values.Length; i++) { if (values[i] is DataRow) values[i] = ((DataRow)values[i])[0]; } return (FACTURE_OUTPUTRow)Rows.Add(values); }
            public void AddFACTURE_OUTPUTRow(FACTURE_OUTPUTRow row) { Rows.Add(row); }
            public void RemoveFACTURE_OUTPUTRow(FACTURE_OUTPUTRow row) { Rows.Remove(row); }
            /// <summary>
            /// Returns null for an unknown output id.
            /// </summary>
            public FACTURE_OUTPUTRow FindByFACTURE_OUTPUT_ID(int FACTURE_OUTPUT_ID) { return (FACTURE_OUTPUTRow)Rows.Find(FACTURE_OUTPUT_ID); }
            protected override Type GetRowType() { return typeof(FACTURE_OUTPUTRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new FACTURE_OUTPUTRow(builder); }
            public IEnumerator<FACTURE_OUTPUTRow> GetEnumerator() { foreach (FACTURE_OUTPUTRow row in Rows) yield return row; }
            IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        }

        public class FACTURE_OUTPUTRow : DataRow
        {
            internal FACTURE_OUTPUTRow(DataRowBuilder builder) : base(builder) { }
            public int FACTURE_OUTPUT_DELIVEREDBY_ID { get { return (int)this["FACTURE_OUTPUT_DELIVEREDBY_ID"]; } set { this["FACTURE_OUTPUT_DELIVEREDBY_ID"] = value; } }
            public bool IsFACTURE_OUTPUT_DELIVEREDBY_IDNull() { return IsNull("FACTURE_OUTPUT_DELIVEREDBY_ID"); }
            public void SetFACTURE_OUTPUT_DELIVEREDBY_IDNull() { this["FACTURE_OUTPUT_DELIVEREDBY_ID"] = DBNull.Value; }
            public int FACTURE_OUTPUT_ID { get { return (int)this["FACTURE_OUTPUT_ID"]; } set { this["FACTURE_OUTPUT_ID"] = value; } }
            public bool IsFACTURE_OUTPUT_IDNull() { return IsNull("FACTURE_OUTPUT_ID"); }
            public void SetFACTURE_OUTPUT_IDNull() { this["FACTURE_OUTPUT_ID"] = DBNull.Value; }
            public string FACTURE_OUTPUT_NAME_VC { get { return (string)this["FACTURE_OUTPUT_NAME_VC"]; } set { this["FACTURE_OUTPUT_NAME_VC"] = value; } }
            public bool IsFACTURE_OUTPUT_NAME_VCNull() { return IsNull("FACTURE_OUTPUT_NAME_VC"); }
            public void SetFACTURE_OUTPUT_NAME_VCNull() { this["FACTURE_OUTPUT_NAME_VC"] = DBNull.Value; }
            public int FACTURE_OUTPUT_KIND_ID { get { return (int)this["FACTURE_OUTPUT_KIND_ID"]; } set { this["FACTURE_OUTPUT_KIND_ID"] = value; } }
            public bool IsFACTURE_OUTPUT_KIND_IDNull() { return IsNull("FACTURE_OUTPUT_KIND_ID"); }
            public void SetFACTURE_OUTPUT_KIND_IDNull() { this["FACTURE_OUTPUT_KIND_ID"] = DBNull.Value; }
            /// <summary>
            /// Returns null when FACTURE_OUTPUT_KIND_ID is DBNull or the kind is not loaded.
            /// </summary>
            public FACTURE_OUTPUT_KINDRow FACTURE_OUTPUT_KINDRow { get { return (FACTURE_OUTPUT_KINDRow)GetParentRow("FACTURE_OUTPUT_KIND_FACTURE_OUTPUT"); } }
        }

        /// <summary>
        /// Keyed by FACTURE_OUTPUT_KIND_ID. It is the parent of FACTURE_OUTPUT and of the place
        /// link table.
        /// </summary>
        public class FACTURE_OUTPUT_KINDDataTable : DataTable, IEnumerable<FACTURE_OUTPUT_KINDRow>
        {
            public FACTURE_OUTPUT_KINDDataTable() : base("FACTURE_OUTPUT_KIND")
            {
                Columns.Add("FACTURE_OUTPUT_KIND_ID", typeof(int));
                Columns.Add("FACTURE_OUTPUT_KIND_NAME_VC", typeof(string));
                PrimaryKey = new[] { Columns["FACTURE_OUTPUT_KIND_ID"] };
            }

            public FACTURE_OUTPUT_KINDRow this[int index] { get { return (FACTURE_OUTPUT_KINDRow)Rows[index]; } }
            public int Count { get { return Rows.Count; } }
            public FACTURE_OUTPUT_KINDRow NewFACTURE_OUTPUT_KINDRow() { return (FACTURE_OUTPUT_KINDRow)NewRow(); }
            public FACTURE_OUTPUT_KINDRow AddFACTURE_OUTPUT_KINDRow(params object[] values) { for (int i = 0; i < values.Length; i++) { if (values[i] is DataRow) values[i] = ((DataRow)values[i])[0]; } return (FACTURE_OUTPUT_KINDRow)Rows.Add(values); }
            public void AddFACTURE_OUTPUT_KINDRow(FACTURE_OUTPUT_KINDRow row) { Rows.Add(row); }
            public void RemoveFACTURE_OUTPUT_KINDRow(FACTURE_OUTPUT_KINDRow row) { Rows.Remove(row); }
            public FACTURE_OUTPUT_KINDRow FindByFACTURE_OUTPUT_KIND_ID(int FACTURE_OUTPUT_KIND_ID) { return (FACTURE_OUTPUT_KINDRow)Rows.Find(FACTURE_OUTPUT_KIND_ID); }
            protected override Type GetRowType() { return typeof(FACTURE_OUTPUT_KINDRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new FACTURE_OUTPUT_KINDRow(builder); }
            public IEnumerator<FACTURE_OUTPUT_KINDRow> GetEnumerator() { foreach (FACTURE_OUTPUT_KINDRow row in Rows) yield return row; }
            IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        }

        public class FACTURE_OUTPUT_KINDRow : DataRow
        {
            internal FACTURE_OUTPUT_KINDRow(DataRowBuilder builder) : base(builder) { }
            public int FACTURE_OUTPUT_KIND_ID { get { return (int)this["FACTURE_OUTPUT_KIND_ID"]; } set { this["FACTURE_OUTPUT_KIND_ID"] = value; } }
            public bool IsFACTURE_OUTPUT_KIND_IDNull() { return IsNull("FACTURE_OUTPUT_KIND_ID"); }
            public void SetFACTURE_OUTPUT_KIND_IDNull() { this["FACTURE_OUTPUT_KIND_ID"] = DBNull.Value; }
            public string FACTURE_OUTPUT_KIND_NAME_VC { get { return (string)this["FACTURE_OUTPUT_KIND_NAME_VC"]; } set { this["FACTURE_OUTPUT_KIND_NAME_VC"] = value; } }
            public bool IsFACTURE_OUTPUT_KIND_NAME_VCNull() { return IsNull("FACTURE_OUTPUT_KIND_NAME_VC"); }
            public void SetFACTURE_OUTPUT_KIND_NAME_VCNull() { this["FACTURE_OUTPUT_KIND_NAME_VC"] = DBNull.Value; }
        }

        /// <summary>
        /// Users keyed by USERS_ID, which comes second, after the full name. A positional add needs
        /// 2 values to set the key.
        /// </summary>
        public class USERSDataTable : DataTable, IEnumerable<USERSRow>
        {
            public USERSDataTable() : base("USERS")
            {
                Columns.Add("USERS_FULL_NAME_VC", typeof(string));
                Columns.Add("USERS_ID", typeof(int));
                PrimaryKey = new[] { Columns["USERS_ID"] };
            }

            public USERSRow this[int index] { get { return (USERSRow)Rows[index]; } }
            public int Count { get { return Rows.Count; } }
            public USERSRow NewUSERSRow() { return (USERSRow)NewRow(); }
            public USERSRow AddUSERSRow(params object[] values) { for (int i = 0; i < values.Length; i++) { if (values[i] is DataRow) values[i] = ((DataRow)values[i])[0]; } return (USERSRow)Rows.Add(values); }
            public void AddUSERSRow(USERSRow row) { Rows.Add(row); }
            public void RemoveUSERSRow(USERSRow row) { Rows.Remove(row); }
            /// <summary>
            /// Returns null for an unknown user id.
            /// </summary>
            public USERSRow FindByUSERS_ID(int USERS_ID) { return (USERSRow)Rows.Find(USERS_ID); }
            protected override Type GetRowType() { return typeof(USERSRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new USERSRow(builder); }
            public IEnumerator<USERSRow> GetEnumerator() { foreach (USERSRow row in Rows) yield return row; }
            IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        }

        public class USERSRow : DataRow
        {
            internal USERSRow(DataRowBuilder builder) : base(builder) { }
            public string USERS_FULL_NAME_VC { get { return (string)this["USERS_FULL_NAME_VC"]; } set { this["USERS_FULL_NAME_VC"] = value; } }
            public bool IsUSERS_FULL_NAME_VCNull() { return IsNull("USERS_FULL_NAME_VC"); }
            public void SetUSERS_FULL_NAME_VCNull() { this["USERS_FULL_NAME_VC"] = DBNull.Value; }
            public int USERS_ID { get { return (int)this["USERS_ID"]; } set { this["USERS_ID"] = value; } }
            public bool IsUSERS_IDNull() { return IsNull("USERS_ID"); }
            public void SetUSERS_IDNull() { this["USERS_ID"] = DBNull.Value; }
        }

        /// <summary>
        /// Keyed by DESCRIPTION_ID but in no relation. FACTURE_CONTAINER_DESCRIPTION rows reach it
        /// only through FindByDESCRIPTION_ID.
        /// </summary>
        public class DESCRIPTIONDataTable : DataTable, IEnumerable<DESCRIPTIONRow>
        {
            public DESCRIPTIONDataTable() : base("DESCRIPTION")
            {
                Columns.Add("DESCRIPTION_ID", typeof(int));
                Columns.Add("DESCRIPTION_PRICE_IN", typeof(int));
                Columns.Add("DESCRIPTION_VC", typeof(string));
                PrimaryKey = new[] { Columns["DESCRIPTION_ID"] };
            }

            public DESCRIPTIONRow this[int index] { get { return (DESCRIPTIONRow)Rows[index]; } }
            public int Count { get { return Rows.Count; } }
            public DESCRIPTIONRow NewDESCRIPTIONRow() { return (DESCRIPTIONRow)NewRow(); }
            public DESCRIPTIONRow AddDESCRIPTIONRow(params object[] values) { for (int i = 0; i < values.Length; i++) { if (values[i] is DataRow) values[i] = ((DataRow)values[i])[0]; } return (DESCRIPTIONRow)Rows.Add(values); }
            public void AddDESCRIPTIONRow(DESCRIPTIONRow row) { Rows.Add(row); }
            public void RemoveDESCRIPTIONRow(DESCRIPTIONRow row) { Rows.Remove(row); }
            /// <summary>
            /// Returns null for an unknown description id.
            /// </summary>
            public DESCRIPTIONRow FindByDESCRIPTION_ID(int DESCRIPTION_ID) { return (DESCRIPTIONRow)Rows.Find(DESCRIPTION_ID); }
            protected override Type GetRowType() { return typeof(DESCRIPTIONRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DESCRIPTIONRow(builder); }
            public IEnumerator<DESCRIPTIONRow> GetEnumerator() { foreach (DESCRIPTIONRow row in Rows) yield return row; }
            IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        }

        public class DESCRIPTIONRow : DataRow
        {
            internal DESCRIPTIONRow(DataRowBuilder builder) : base(builder) { }
            public int DESCRIPTION_ID { get { return (int)this["DESCRIPTION_ID"]; } set { this["DESCRIPTION_ID"] = value; } }
            public bool IsDESCRIPTION_IDNull() { return IsNull("DESCRIPTION_ID"); }
            public void SetDESCRIPTION_IDNull() { this["DESCRIPTION_ID"] = DBNull.Value; }
            public int DESCRIPTION_PRICE_IN { get { return (int)this["DESCRIPTION_PRICE_IN"]; } set { this["DESCRIPTION_PRICE_IN"] = value; } }
            public bool IsDESCRIPTION_PRICE_INNull() { return IsNull("DESCRIPTION_PRICE_IN"); }
            public void SetDESCRIPTION_PRICE_INNull() { this["DESCRIPTION_PRICE_IN"] = DBNull.Value; }
            public string DESCRIPTION_VC { get { return (string)this["DESCRIPTION_VC"]; } set { this["DESCRIPTION_VC"] = value; } }
            public bool IsDESCRIPTION_VCNull() { return IsNull("DESCRIPTION_VC"); }
            public void SetDESCRIPTION_VCNull() { this["DESCRIPTION_VC"] = DBNull.Value; }
        }

        /// <summary>
        /// A link table with no key: the same place and kind pair can be added twice, and there is
        /// no FindBy method.
        /// </summary>
        public class GIVE_FOOD_PLACE_FACTURE_OUTPUT_KINDDataTable : DataTable, IEnumerable<GIVE_FOOD_PLACE_FACTURE_OUTPUT_KINDRow>
        {
            public GIVE_FOOD_PLACE_FACTURE_OUTPUT_KINDDataTable() : base("GIVE_FOOD_PLACE_FACTURE_OUTPUT_KIND")
            {
                Columns.Add("GIVE_FOOD_PLACE_ID", typeof(int));
                Columns.Add("FACTURE_OUTPUT_KIND_ID", typeof(int));
            }

            public GIVE_FOOD_PLACE_FACTURE_OUTPUT_KINDRow this[int index] { get { return (GIVE_FOOD_PLACE_FACTURE_OUTPUT_KINDRow)Rows[index]; } }
            public int Count { get { return Rows.Count; } }
            public GIVE_FOOD_PLACE_FACTURE_OUTPUT_KINDRow NewGIVE_FOOD_PLACE_FACTURE_OUTPUT_KINDRow() { return (GIVE_FOOD_PLACE_FACTURE_OUTPUT_KINDRow)NewRow(); }
            public GIVE_FOOD_PLACE_FACTURE_OUTPUT_KINDRow AddGIVE_FOOD_PLACE_FACTURE_OUTPUT_KINDRow(params object[] values) { for (int i = 0; i < values.Length; i++) { if (values[i] is DataRow) values[i] = ((DataRow)values[i])[0]; } return (GIVE_FOOD_PLACE_FACTURE_OUTPUT_KINDRow)Rows.Add(values); }
            public void AddGIVE_FOOD_PLACE_FACTURE_OUTPUT_KINDRow(GIVE_FOOD_PLACE_FACTURE_OUTPUT_KINDRow row) { Rows.Add(row); }
            public void RemoveGIVE_FOOD_PLACE_FACTURE_OUTPUT_KINDRow(GIVE_FOOD_PLACE_FACTURE_OUTPUT_KINDRow row) { Rows.Remove(row); }
            protected override Type GetRowType() { return typeof(GIVE_FOOD_PLACE_FACTURE_OUTPUT_KINDRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new GIVE_FOOD_PLACE_FACTURE_OUTPUT_KINDRow(builder); }
            public IEnumerator<GIVE_FOOD_PLACE_FACTURE_OUTPUT_KINDRow> GetEnumerator() { foreach (GIVE_FOOD_PLACE_FACTURE_OUTPUT_KINDRow row in Rows) yield return row; }
            IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        }

        public class GIVE_FOOD_PLACE_FACTURE_OUTPUT_KINDRow : DataRow
        {
            internal GIVE_FOOD_PLACE_FACTURE_OUTPUT_KINDRow(DataRowBuilder builder) : base(builder) { }
            public int GIVE_FOOD_PLACE_ID { get { return (int)this["GIVE_FOOD_PLACE_ID"]; } set { this["GIVE_FOOD_PLACE_ID"] = value; } }
            public bool IsGIVE_FOOD_PLACE_IDNull() { return IsNull("GIVE_FOOD_PLACE_ID"); }
            public void SetGIVE_FOOD_PLACE_IDNull() { this["GIVE_FOOD_PLACE_ID"] = DBNull.Value; }
            public int FACTURE_OUTPUT_KIND_ID { get { return (int)this["FACTURE_OUTPUT_KIND_ID"]; } set { this["FACTURE_OUTPUT_KIND_ID"] = value; } }
            public bool IsFACTURE_OUTPUT_KIND_IDNull() { return IsNull("FACTURE_OUTPUT_KIND_ID"); }
            public void SetFACTURE_OUTPUT_KIND_IDNull() { this["FACTURE_OUTPUT_KIND_ID"] = DBNull.Value; }
            /// <summary>
            /// Each returns null when its id is DBNull or the parent row is not loaded.
            /// </summary>
            public GIVE_FOOD_PLACERow GIVE_FOOD_PLACERow { get { return (GIVE_FOOD_PLACERow)GetParentRow("GIVE_FOOD_PLACE_GIVE_FOOD_PLACE_FACTURE_OUTPUT_KIND"); } }
            public FACTURE_OUTPUT_KINDRow FACTURE_OUTPUT_KINDRow { get { return (FACTURE_OUTPUT_KINDRow)GetParentRow("FACTURE_OUTPUT_KIND_GIVE_FOOD_PLACE_FACTURE_OUTPUT_KIND"); } }
        }

        /// <summary>
        /// No key and no relation, so duplicates are allowed and there is no FindBy method.
        /// FACTURE.FACTURE_SERVICE_KIND_IN is matched against these rows by scanning.
        /// </summary>
        public class FACTURE_SERVICE_KINDDataTable : DataTable, IEnumerable<FACTURE_SERVICE_KINDRow>
        {
            public FACTURE_SERVICE_KINDDataTable() : base("FACTURE_SERVICE_KIND")
            {
                Columns.Add("FACTURE_SERVICE_KIND_IN", typeof(int));
                Columns.Add("FACTURE_SERVICE_KIND_NAME_VC", typeof(string));
            }

            public FACTURE_SERVICE_KINDRow this[int index] { get { return (FACTURE_SERVICE_KINDRow)Rows[index]; } }
            public int Count { get { return Rows.Count; } }
            public FACTURE_SERVICE_KINDRow NewFACTURE_SERVICE_KINDRow() { return (FACTURE_SERVICE_KINDRow)NewRow(); }
            public FACTURE_SERVICE_KINDRow AddFACTURE_SERVICE_KINDRow(params object[] values) { for (int i = 0; i < values.Length; i++) { if (values[i] is DataRow) values[i] = ((DataRow)values[i])[0]; } return (FACTURE_SERVICE_KINDRow)Rows.Add(values); }
            public void AddFACTURE_SERVICE_KINDRow(FACTURE_SERVICE_KINDRow row) { Rows.Add(row); }
            public void RemoveFACTURE_SERVICE_KINDRow(FACTURE_SERVICE_KINDRow row) { Rows.Remove(row); }
            protected override Type GetRowType() { return typeof(FACTURE_SERVICE_KINDRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new FACTURE_SERVICE_KINDRow(builder); }
            public IEnumerator<FACTURE_SERVICE_KINDRow> GetEnumerator() { foreach (FACTURE_SERVICE_KINDRow row in Rows) yield return row; }
            IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        }

        public class FACTURE_SERVICE_KINDRow : DataRow
        {
            internal FACTURE_SERVICE_KINDRow(DataRowBuilder builder) : base(builder) { }
            public int FACTURE_SERVICE_KIND_IN { get { return (int)this["FACTURE_SERVICE_KIND_IN"]; } set { this["FACTURE_SERVICE_KIND_IN"] = value; } }
            public bool IsFACTURE_SERVICE_KIND_INNull() { return IsNull("FACTURE_SERVICE_KIND_IN"); }
            public void SetFACTURE_SERVICE_KIND_INNull() { this["FACTURE_SERVICE_KIND_IN"] = DBNull.Value; }
            public string FACTURE_SERVICE_KIND_NAME_VC { get { return (string)this["FACTURE_SERVICE_KIND_NAME_VC"]; } set { this["FACTURE_SERVICE_KIND_NAME_VC"] = value; } }
            public bool IsFACTURE_SERVICE_KIND_NAME_VCNull() { return IsNull("FACTURE_SERVICE_KIND_NAME_VC"); }
            public void SetFACTURE_SERVICE_KIND_NAME_VCNull() { this["FACTURE_SERVICE_KIND_NAME_VC"] = DBNull.Value; }
        }

        /// <summary>
        /// No key. Nothing here limits it to one row, and reading index 0 of an empty table throws.
        /// </summary>
        public class SettingsDataTable : DataTable, IEnumerable<SettingsRow>
        {
            public SettingsDataTable() : base("Settings")
            {
                Columns.Add("Name", typeof(string));
                Columns.Add("Tell", typeof(string));
                Columns.Add("Site", typeof(string));
            }

            public SettingsRow this[int index] { get { return (SettingsRow)Rows[index]; } }
            public int Count { get { return Rows.Count; } }
            public SettingsRow NewSettingsRow() { return (SettingsRow)NewRow(); }
            public SettingsRow AddSettingsRow(params object[] values) { for (int i = 0; i < values.Length; i++) { if (values[i] is DataRow) values[i] = ((DataRow)values[i])[0]; } return (SettingsRow)Rows.Add(values); }
            public void AddSettingsRow(SettingsRow row) { Rows.Add(row); }
            public void RemoveSettingsRow(SettingsRow row) { Rows.Remove(row); }
            protected override Type GetRowType() { return typeof(SettingsRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SettingsRow(builder); }
            public IEnumerator<SettingsRow> GetEnumerator() { foreach (SettingsRow row in Rows) yield return row; }
            IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        }

        public class SettingsRow : DataRow
        {
            internal SettingsRow(DataRowBuilder builder) : base(builder) { }
            public string Name { get { return (string)this["Name"]; } set { this["Name"] = value; } }
            public bool IsNameNull() { return IsNull("Name"); }
            public void SetNameNull() { this["Name"] = DBNull.Value; }
            public string Tell { get { return (string)this["Tell"]; } set { this["Tell"] = value; } }
            public bool IsTellNull() { return IsNull("Tell"); }
            public void SetTellNull() { this["Tell"] = DBNull.Value; }
            public string Site { get { return (string)this["Site"]; } set { this["Site"] = value; } }
            public bool IsSiteNull() { return IsNull("Site"); }
            public void SetSiteNull() { this["Site"] = DBNull.Value; }
        }

        /// <summary>
        /// A single int column with no key. Index 0 on an empty table throws, and a DBNull count
        /// throws on read.
        /// </summary>
        public class FactureLastVersionTotalCountDataTable : DataTable, IEnumerable<FactureLastVersionTotalCountRow>
        {
            public FactureLastVersionTotalCountDataTable() : base("FactureLastVersionTotalCount")
            {
                Columns.Add("FactureEditedTotalCount", typeof(int));
            }

            public FactureLastVersionTotalCountRow this[int index] { get { return (FactureLastVersionTotalCountRow)Rows[index]; } }
            public int Count { get { return Rows.Count; } }
            public FactureLastVersionTotalCountRow NewFactureLastVersionTotalCountRow() { return (FactureLastVersionTotalCountRow)NewRow(); }
            public FactureLastVersionTotalCountRow AddFactureLastVersionTotalCountRow(params object[] values) { for (int i = 0; i < values.Length; i++) { if (values[i] is DataRow) values[i] = ((DataRow)values[i])[0]; } return (FactureLastVersionTotalCountRow)Rows.Add(values); }
            public void AddFactureLastVersionTotalCountRow(FactureLastVersionTotalCountRow row) { Rows.Add(row); }
            public void RemoveFactureLastVersionTotalCountRow(FactureLastVersionTotalCountRow row) { Rows.Remove(row); }
            protected override Type GetRowType() { return typeof(FactureLastVersionTotalCountRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new FactureLastVersionTotalCountRow(builder); }
            public IEnumerator<FactureLastVersionTotalCountRow> GetEnumerator() { foreach (FactureLastVersionTotalCountRow row in Rows) yield return row; }
            IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        }

        public class FactureLastVersionTotalCountRow : DataRow
        {
            internal FactureLastVersionTotalCountRow(DataRowBuilder builder) : base(builder) { }
            public int FactureEditedTotalCount { get { return (int)this["FactureEditedTotalCount"]; } set { this["FactureEditedTotalCount"] = value; } }
            public bool IsFactureEditedTotalCountNull() { return IsNull("FactureEditedTotalCount"); }
            public void SetFactureEditedTotalCountNull() { this["FactureEditedTotalCount"] = DBNull.Value; }
        }

        /// <summary>
        /// Keyed by FACTURE_CONTAINER_DESCRIPTION_ID and a child of FACTURE_CONTAINER.
        /// DESCRIPTION_PRICE_IN is a column of its own here, not read through DESCRIPTION, which
        /// has no relation to this table.
        /// </summary>
        public class FACTURE_CONTAINER_DESCRIPTIONDataTable : DataTable, IEnumerable<FACTURE_CONTAINER_DESCRIPTIONRow>
        {
            public FACTURE_CONTAINER_DESCRIPTIONDataTable() : base("FACTURE_CONTAINER_DESCRIPTION")
            {
                Columns.Add("FACTURE_CONTAINER_DESCRIPTION_ID", typeof(int));
                Columns.Add("FACTURE_CONTAINER_ID", typeof(int));
                Columns.Add("DESCRIPTION_ID", typeof(int));
                Columns.Add("DESCRIPTION_PRICE_IN", typeof(int));
                PrimaryKey = new[] { Columns["FACTURE_CONTAINER_DESCRIPTION_ID"] };
            }

            public FACTURE_CONTAINER_DESCRIPTIONRow this[int index] { get { return (FACTURE_CONTAINER_DESCRIPTIONRow)Rows[index]; } }
            public int Count { get { return Rows.Count; } }
            public FACTURE_CONTAINER_DESCRIPTIONRow NewFACTURE_CONTAINER_DESCRIPTIONRow() { return (FACTURE_CONTAINER_DESCRIPTIONRow)NewRow(); }
            public FACTURE_CONTAINER_DESCRIPTIONRow AddFACTURE_CONTAINER_DESCRIPTIONRow(params object[] values) { for (int i = 0; i < values.Length; i++) { if (values[i] is DataRow) values[i] = ((DataRow)values[i])[0]; } return (FACTURE_CONTAINER_DESCRIPTIONRow)Rows.Add(values); }
            public void AddFACTURE_CONTAINER_DESCRIPTIONRow(FACTURE_CONTAINER_DESCRIPTIONRow row) { Rows.Add(row); }
            public void RemoveFACTURE_CONTAINER_DESCRIPTIONRow(FACTURE_CONTAINER_DESCRIPTIONRow row) { Rows.Remove(row); }
            protected override Type GetRowType() { return typeof(FACTURE_CONTAINER_DESCRIPTIONRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new FACTURE_CONTAINER_DESCRIPTIONRow(builder); }
            public IEnumerator<FACTURE_CONTAINER_DESCRIPTIONRow> GetEnumerator() { foreach (FACTURE_CONTAINER_DESCRIPTIONRow row in Rows) yield return row; }
            IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        }

        /// <summary>
        /// There is no typed parent accessor. The owning line comes from
        /// GetParentRow("FACTURE_CONTAINER_FACTURE_CONTAINER_DESCRIPTION"), which is null when the
        /// line is not loaded.
        /// </summary>
        public class FACTURE_CONTAINER_DESCRIPTIONRow : DataRow
        {
            internal FACTURE_CONTAINER_DESCRIPTIONRow(DataRowBuilder builder) : base(builder) { }
            public int FACTURE_CONTAINER_DESCRIPTION_ID { get { return (int)this["FACTURE_CONTAINER_DESCRIPTION_ID"]; } set { this["FACTURE_CONTAINER_DESCRIPTION_ID"] = value; } }
            public bool IsFACTURE_CONTAINER_DESCRIPTION_IDNull() { return IsNull("FACTURE_CONTAINER_DESCRIPTION_ID"); }
            public void SetFACTURE_CONTAINER_DESCRIPTION_IDNull() { this["FACTURE_CONTAINER_DESCRIPTION_ID"] = DBNull.Value; }
            public int FACTURE_CONTAINER_ID { get { return (int)this["FACTURE_CONTAINER_ID"]; } set { this["FACTURE_CONTAINER_ID"] = value; } }
            public bool IsFACTURE_CONTAINER_IDNull() { return IsNull("FACTURE_CONTAINER_ID"); }
            public void SetFACTURE_CONTAINER_IDNull() { this["FACTURE_CONTAINER_ID"] = DBNull.Value; }
            public int DESCRIPTION_ID { get { return (int)this["DESCRIPTION_ID"]; } set { this["DESCRIPTION_ID"] = value; } }
            public bool IsDESCRIPTION_IDNull() { return IsNull("DESCRIPTION_ID"); }
            public void SetDESCRIPTION_IDNull() { this["DESCRIPTION_ID"] = DBNull.Value; }
            public int DESCRIPTION_PRICE_IN { get { return (int)this["DESCRIPTION_PRICE_IN"]; } set { this["DESCRIPTION_PRICE_IN"] = value; } }
            public bool IsDESCRIPTION_PRICE_INNull() { return IsNull("DESCRIPTION_PRICE_IN"); }
            public void SetDESCRIPTION_PRICE_INNull() { this["DESCRIPTION_PRICE_IN"] = DBNull.Value; }
        }

        /// <summary>
        /// One text column with no key. Rows keep the order they were added.
        /// </summary>
        public class NotifyKitchenDataTable : DataTable, IEnumerable<NotifyKitchenRow>
        {
            public NotifyKitchenDataTable() : base("NotifyKitchen")
            {
                Columns.Add("NotifyText", typeof(string));
            }

            public NotifyKitchenRow this[int index] { get { return (NotifyKitchenRow)Rows[index]; } }
            public int Count { get { return Rows.Count; } }
            public NotifyKitchenRow NewNotifyKitchenRow() { return (NotifyKitchenRow)NewRow(); }
            public NotifyKitchenRow AddNotifyKitchenRow(params object[] values) { for (int i = 0; i < values.Length; i++) { if (values[i] is DataRow) values[i] = ((DataRow)values[i])[0]; } return (NotifyKitchenRow)Rows.Add(values); }
            public void AddNotifyKitchenRow(NotifyKitchenRow row) { Rows.Add(row); }
            public void RemoveNotifyKitchenRow(NotifyKitchenRow row) { Rows.Remove(row); }
            protected override Type GetRowType() { return typeof(NotifyKitchenRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new NotifyKitchenRow(builder); }
            public IEnumerator<NotifyKitchenRow> GetEnumerator() { foreach (NotifyKitchenRow row in Rows) yield return row; }
            IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        }

        public class NotifyKitchenRow : DataRow
        {
            internal NotifyKitchenRow(DataRowBuilder builder) : base(builder) { }
            public string NotifyText { get { return (string)this["NotifyText"]; } set { this["NotifyText"] = value; } }
            public bool IsNotifyTextNull() { return IsNull("NotifyText"); }
            public void SetNotifyTextNull() { this["NotifyText"] = DBNull.Value; }
        }

        /// <summary>
        /// Holds the image as a byte[] column, with no key.
        /// </summary>
        public class BarcodeDataTable : DataTable, IEnumerable<BarcodeRow>
        {
            public BarcodeDataTable() : base("Barcode")
            {
                Columns.Add("BarcodeImage", typeof(byte[]));
            }

            public BarcodeRow this[int index] { get { return (BarcodeRow)Rows[index]; } }
            public int Count { get { return Rows.Count; } }
            public BarcodeRow NewBarcodeRow() { return (BarcodeRow)NewRow(); }
            public BarcodeRow AddBarcodeRow(params object[] values) { for (int i = 0; i < values.Length; i++) { if (values[i] is DataRow) values[i] = ((DataRow)values[i])[0]; } return (BarcodeRow)Rows.Add(values); }
            public void AddBarcodeRow(BarcodeRow row) { Rows.Add(row); }
            public void RemoveBarcodeRow(BarcodeRow row) { Rows.Remove(row); }
            protected override Type GetRowType() { return typeof(BarcodeRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new BarcodeRow(builder); }
            public IEnumerator<BarcodeRow> GetEnumerator() { foreach (BarcodeRow row in Rows) yield return row; }
            IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        }

        public class BarcodeRow : DataRow
        {
            internal BarcodeRow(DataRowBuilder builder) : base(builder) { }
            /// <summary>
            /// Throws on DBNull like the other getters. Check IsBarcodeImageNull first.
            /// </summary>
            public byte[] BarcodeImage { get { return (byte[])this["BarcodeImage"]; } set { this["BarcodeImage"] = value; } }
            public bool IsBarcodeImageNull() { return IsNull("BarcodeImage"); }
            public void SetBarcodeImageNull() { this["BarcodeImage"] = DBNull.Value; }
        }
    }
}
