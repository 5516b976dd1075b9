/*
 * Holds tables keyed by string, exposed as a data-contract member; the dictionary stays null until
 * a caller assigns one.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Zennenex.Reporting.Core.Model.Base
{
    [DataContract]
    public class Set
    {
        private Dictionary<string, Table> _tables;

        [DataMember]
        public Dictionary<string, Table> Tables
        {
            get
            {
                return _tables;
            }
            set
            {
                _tables = value;
            }
        }
    }
}
