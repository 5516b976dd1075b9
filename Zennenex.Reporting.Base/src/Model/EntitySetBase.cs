/*
 * Lets entity sets read or write their own public properties by name at run time, using the same
 * reflection lookup as EntityBase. Each accessor confirms an exactly named property exists on the
 * runtime type, so subclass properties are found, and otherwise throws an Exception naming the
 * class and the missing property.
 */
using System;
using System.Linq;

namespace Zennenex.Reporting.Base.Model
{
    /// <summary>
    /// Provides generic implementation for entity set
    /// </summary>
    public class EntitySetBase
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets value of a property of an entity set
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public object this[string propertyName]
        {
            get
            {
                if (this.GetType().GetProperties().Where(p => p.Name.Equals(propertyName)).Any())
                {
                    return this.GetType().GetProperty(propertyName).GetValue(this);
                }
                else
                {
                    throw new Exception(string.Format("The \"{0}\" class does not have \"{1}\" property",
                        this.GetType().Name,
                        propertyName));
                }
            }

            set
            {
                if (this.GetType().GetProperties().Where(p => p.Name.Equals(propertyName)).Any())
                {
                    // Reflection does not convert the value; it must already be assignable to the
                    // property's type.
                    this.GetType().GetProperty(propertyName).SetValue(this, value);
                }
                else
                {
                    throw new Exception(string.Format("The \"{0}\" class does not have \"{1}\" property",
                        this.GetType().Name,
                        propertyName));
                }
            }
        }

        #endregion
    }
}
