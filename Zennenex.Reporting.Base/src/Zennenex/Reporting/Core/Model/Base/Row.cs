/*
 * Wraps a single object handed in at construction and exposes it through the read-only Entity
 * property.
 */
using System.Runtime.Serialization;

namespace Zennenex.Reporting.Core.Model.Base
{
    [DataContract]
    public class Row
    {
        object _entity;

        public object Entity
        {
            get
            {
                return _entity;
            }
        }

        public Row(object entity)
        {
            _entity = entity;
        }
    }
}
