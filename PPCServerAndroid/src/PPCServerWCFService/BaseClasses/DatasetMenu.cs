using System;
using System.Data;
using System.Linq;

namespace PPCServerWCFService.BaseClasses
{
    /// <summary>
    /// The menu a handheld shows: ware categories, their wares with images and selectable descriptions,
    /// the descriptions, and images.
    /// </summary>
    public class DatasetMenu : DataSet
    {
        public DatasetMenu()
        {
            // Parents come before children, because the relations below need the tables in this
            // dataset.
            Tables.Add(WARE_CATEGORY);
            Tables.Add(WARE);
            Tables.Add(WARE_IMAGES);
            Tables.Add(WARE_SELECTED_DESCRPTION);
            Tables.Add(DESCRIPTION);
            Tables.Add(IMAGES);
            // WARE_CATEGORY_ID must be unique, and a WARE row can be added only when its category
            // row is already present. This is why GetMenu adds categories before wares.
            Relations.Add("FK_WARE_CATEGORY_WARE", WARE_CATEGORY.Columns["WARE_CATEGORY_ID"], WARE.Columns["WARE_CATEGORY_ID"]);
            // WARE_ID must be unique in WARE, and an image row needs its ware already added.
            Relations.Add("FK_WARE_WARE_IMAGES", WARE.Columns["WARE_ID"], WARE_IMAGES.Columns["WARE_ID"]);
            // A selected description needs its ware already added. Its DESCRIPTION_ID is not
            // checked against the DESCRIPTION table.
            Relations.Add("FK_WARE_WARE_SELECTED_DESCRPTION", WARE.Columns["WARE_ID"], WARE_SELECTED_DESCRPTION.Columns["WARE_ID"]);
        }

        public WARE_CATEGORYDataTable WARE_CATEGORY { get; } = new WARE_CATEGORYDataTable();
        public WAREDataTable WARE { get; } = new WAREDataTable();
        public WARE_IMAGESDataTable WARE_IMAGES { get; } = new WARE_IMAGESDataTable();
        public WARE_SELECTED_DESCRPTIONDataTable WARE_SELECTED_DESCRPTION { get; } = new WARE_SELECTED_DESCRPTIONDataTable();
        public DESCRIPTIONDataTable DESCRIPTION { get; } = new DESCRIPTIONDataTable();
        public IMAGESDataTable IMAGES { get; } = new IMAGESDataTable();

        public class WARE_CATEGORYDataTable : TypedTable<WARE_CATEGORYRow>
        {
            /// <summary>
            /// ImageId is -1 when the category has no image (see GetMenu).
            /// </summary>
            public WARE_CATEGORYDataTable() : base("WARE_CATEGORY", "WARE_CATEGORY_ID", typeof(int), "WARE_CATEGOR_NAME_VC", typeof(string), "ImageId", typeof(int)) { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new WARE_CATEGORYRow(builder); }

            public WARE_CATEGORYRow AddWARE_CATEGORYRow(int id, string name, int imageId) { return AddRowOf(id, name, imageId); }
        }

        public class WAREDataTable : TypedTable<WARERow>
        {
            /// <summary>
            /// GetMenu fills WARE_PRICE2_IN with WARE_PRICE_IN when the menu has no second price.
            /// WareStatus is true when the stored status is non-zero.
            /// </summary>
            public WAREDataTable() : base("WARE", "WARE_ID", typeof(int), "WARE_CATEGORY_ID", typeof(int), "WARE_NAME_VC", typeof(string), "WARE_PRICE_IN", typeof(int),
                "WARE_PRICE2_IN", typeof(int), "WARE_INGREDIENTS_VC", typeof(string), "WARE_NUTRITION_FACTS_VC", typeof(string), "WareStatus", typeof(bool)) { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new WARERow(builder); }

            public WARERow AddWARERow(int id, int categoryId, string name, int price, int price2, string ingredients, string nutritionFacts, bool wareStatus)
            {
                return AddRowOf(id, categoryId, name, price, price2, ingredients, nutritionFacts, wareStatus);
            }
        }

        public class WARE_IMAGESDataTable : TypedTable<WARE_IMAGESRow>
        {
            /// <summary>
            /// WARE_IMAGES_ID carries no constraint, so only WARE_ID is checked when a row is
            /// added.
            /// </summary>
            public WARE_IMAGESDataTable() : base("WARE_IMAGES", "WARE_IMAGES_ID", typeof(int), "WARE_ID", typeof(int), "IMAGE_ID", typeof(int), "WARE_IMAGE_DISPLAY_ORDER_IN", typeof(int)) { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new WARE_IMAGESRow(builder); }

            public WARE_IMAGESRow AddWARE_IMAGESRow(int id, int wareId, int imageId, int displayOrder) { return AddRowOf(id, wareId, imageId, displayOrder); }
        }

        public class WARE_SELECTED_DESCRPTIONDataTable : TypedTable<WARE_SELECTED_DESCRPTIONRow>
        {
            /// <summary>
            /// There is no key here, so the same ware and description pair may appear twice.
            /// </summary>
            public WARE_SELECTED_DESCRPTIONDataTable() : base("WARE_SELECTED_DESCRPTION", "WARE_ID", typeof(int), "DESCRIPTION_ID", typeof(int)) { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new WARE_SELECTED_DESCRPTIONRow(builder); }

            public WARE_SELECTED_DESCRPTIONRow AddWARE_SELECTED_DESCRPTIONRow(int wareId, int descriptionId) { return AddRowOf(wareId, descriptionId); }
        }

        public class DESCRIPTIONDataTable : TypedTable<DESCRIPTIONRow>
        {
            public DESCRIPTIONDataTable() : base("DESCRIPTION", "DESCRIPTION_ID", typeof(int), "DESCRIPTION_VC", typeof(string), "DESCRIPTION_PRICE_IN", typeof(int)) { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DESCRIPTIONRow(builder); }

            public DESCRIPTIONRow AddDESCRIPTIONRow(int id, string text, int price) { return AddRowOf(id, text, price); }
        }

        public class IMAGESDataTable : TypedTable<IMAGESRow>
        {
            /// <summary>
            /// Only GetImage fills this table; GetMenu leaves it empty.
            /// </summary>
            public IMAGESDataTable() : base("IMAGES", "IMAGES_ID", typeof(int), "IMAGES_NAME_VC", typeof(string), "IMAGES_TYPE_VC", typeof(string),
                "IMAGES_LAST_MODIFIED_DT", typeof(DateTime), "IMAGES_CONTENT_VB", typeof(byte[])) { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new IMAGESRow(builder); }

            public IMAGESRow AddIMAGESRow(int id, string name, string type, DateTime modified, byte[] content) { return AddRowOf(id, name, type, modified, content); }
        }

        public class WARE_CATEGORYRow : DataRow
        {
            internal WARE_CATEGORYRow(DataRowBuilder builder) : base(builder) { }

            public int WARE_CATEGORY_ID { get { return (int)this["WARE_CATEGORY_ID"]; } set { this["WARE_CATEGORY_ID"] = value; } }
            public string WARE_CATEGOR_NAME_VC { get { return this["WARE_CATEGOR_NAME_VC"] as string; } set { this["WARE_CATEGOR_NAME_VC"] = value; } }
            public int ImageId { get { return (int)this["ImageId"]; } set { this["ImageId"] = value; } }

            /// <summary>
            /// This returns only the wares of this category that are in the WARE table.
            /// </summary>
            public WARERow[] GetWARERows() { return GetChildRows("FK_WARE_CATEGORY_WARE").Cast<WARERow>().ToArray(); }
        }

        public class WARERow : DataRow
        {
            internal WARERow(DataRowBuilder builder) : base(builder) { }

            public int WARE_ID { get { return (int)this["WARE_ID"]; } set { this["WARE_ID"] = value; } }
            public string WARE_NAME_VC { get { return this["WARE_NAME_VC"] as string; } set { this["WARE_NAME_VC"] = value; } }
            public int WARE_PRICE_IN { get { return (int)this["WARE_PRICE_IN"]; } set { this["WARE_PRICE_IN"] = value; } }
            public int WARE_PRICE2_IN { get { return (int)this["WARE_PRICE2_IN"]; } set { this["WARE_PRICE2_IN"] = value; } }
            public string WARE_INGREDIENTS_VC { get { return this["WARE_INGREDIENTS_VC"] as string; } set { this["WARE_INGREDIENTS_VC"] = value; } }
            public string WARE_NUTRITION_FACTS_VC { get { return this["WARE_NUTRITION_FACTS_VC"] as string; } set { this["WARE_NUTRITION_FACTS_VC"] = value; } }
            public bool WareStatus { get { return (bool)this["WareStatus"]; } set { this["WareStatus"] = value; } }

            public WARE_IMAGESRow[] GetWARE_IMAGESRows() { return GetChildRows("FK_WARE_WARE_IMAGES").Cast<WARE_IMAGESRow>().ToArray(); }

            public WARE_SELECTED_DESCRPTIONRow[] GetWARE_SELECTED_DESCRPTIONRows() { return GetChildRows("FK_WARE_WARE_SELECTED_DESCRPTION").Cast<WARE_SELECTED_DESCRPTIONRow>().ToArray(); }
        }

        public class WARE_IMAGESRow : DataRow
        {
            internal WARE_IMAGESRow(DataRowBuilder builder) : base(builder) { }

            public int WARE_IMAGES_ID { get { return (int)this["WARE_IMAGES_ID"]; } set { this["WARE_IMAGES_ID"] = value; } }
            public int WARE_ID { get { return (int)this["WARE_ID"]; } set { this["WARE_ID"] = value; } }
            public int IMAGE_ID { get { return (int)this["IMAGE_ID"]; } set { this["IMAGE_ID"] = value; } }
            public int WARE_IMAGE_DISPLAY_ORDER_IN { get { return (int)this["WARE_IMAGE_DISPLAY_ORDER_IN"]; } set { this["WARE_IMAGE_DISPLAY_ORDER_IN"] = value; } }
        }

        public class WARE_SELECTED_DESCRPTIONRow : DataRow
        {
            internal WARE_SELECTED_DESCRPTIONRow(DataRowBuilder builder) : base(builder) { }

            public int DESCRIPTION_ID { get { return (int)this["DESCRIPTION_ID"]; } set { this["DESCRIPTION_ID"] = value; } }
        }

        public class DESCRIPTIONRow : DataRow
        {
            internal DESCRIPTIONRow(DataRowBuilder builder) : base(builder) { }

            public int DESCRIPTION_ID { get { return (int)this["DESCRIPTION_ID"]; } set { this["DESCRIPTION_ID"] = value; } }
            public string DESCRIPTION_VC { get { return this["DESCRIPTION_VC"] as string; } set { this["DESCRIPTION_VC"] = value; } }
            public int DESCRIPTION_PRICE_IN { get { return (int)this["DESCRIPTION_PRICE_IN"]; } set { this["DESCRIPTION_PRICE_IN"] = value; } }
        }

        public class IMAGESRow : DataRow
        {
            internal IMAGESRow(DataRowBuilder builder) : base(builder) { }

            public int IMAGES_ID { get { return (int)this["IMAGES_ID"]; } set { this["IMAGES_ID"] = value; } }
            public string IMAGES_NAME_VC { get { return this["IMAGES_NAME_VC"] as string; } set { this["IMAGES_NAME_VC"] = value; } }
            public string IMAGES_TYPE_VC { get { return this["IMAGES_TYPE_VC"] as string; } set { this["IMAGES_TYPE_VC"] = value; } }
            /// <summary>
            /// The cast throws if the date is DBNull.
            /// </summary>
            public DateTime IMAGES_LAST_MODIFIED_DT { get { return (DateTime)this["IMAGES_LAST_MODIFIED_DT"]; } set { this["IMAGES_LAST_MODIFIED_DT"] = value; } }
            /// <summary>
            /// The content can be null.
            /// </summary>
            public byte[] IMAGES_CONTENT_VB { get { return this["IMAGES_CONTENT_VB"] as byte[]; } set { this["IMAGES_CONTENT_VB"] = value; } }
        }
    }
}
