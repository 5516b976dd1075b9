/*
 * Holds a name and a string value as a data contract; both are plain storage with no checks, so
 * any non-text value must be converted to a string by whoever sets it.
 */
using System.Runtime.Serialization;

namespace Zennenex.Reporting.Core.Model.Base
{
    [DataContract]
    public class Column 
    {
        private string sName;
        private string sValue;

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
        public string Value
        {
            get
            {
                return sValue;
            }

            set
            {
                sValue = value;
            }
        }
    }
}
