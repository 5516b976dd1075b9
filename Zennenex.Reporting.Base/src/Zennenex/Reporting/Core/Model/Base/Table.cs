/*
 * Groups a name with an array of Row objects; Rows is null until it is assigned.
 */
using System.Runtime.Serialization;

namespace Zennenex.Reporting.Core.Model.Base
{
    public class Table
    {
        private string sName;
        private Row[] oRows;

        [DataMember]
        public string Name
        {
            get
            {
                return sName;
            }
            set
            {
                sName = value;
            }
        }

        [DataMember]
        public Row[] Rows
        {
            get
            {
                return oRows;
            }
            // Stores the array reference as given, so later changes made through that same
            // reference also show up here.
            set
            {
                oRows = value;
            }
        }
    }
}
