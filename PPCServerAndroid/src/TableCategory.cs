using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PPCServerAndroid
{
    /// <summary>
    /// A table category (FACTURE_OUTPUT_KIND) with its tables, as GetTableInfo returns it.
    /// </summary>
    [DataContract]
    public class TableCategory
    {
        public TableCategory()
        {
            Tables = new List<Table>();
        }

        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public List<Table> Tables { get; set; }
    }

    /// <summary>
    /// A table (FACTURE_OUTPUT) and its status.
    /// </summary>
    [DataContract]
    public class Table
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public int Status { get; set; }
    }

    /// <summary>
    /// A selectable ware description of the menu, with its price.
    /// </summary>
    [DataContract]
    public class Description
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public int Price { get; set; }
    }
}
