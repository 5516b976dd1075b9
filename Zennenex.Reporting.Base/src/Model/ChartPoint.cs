/*
 * Holds one named numeric point of a chart series as a data contract, set through the constructor
 * or the properties.
 */
namespace Zennenex.Reporting.Base.Model
{
    using System.Runtime.Serialization;

    [DataContract]
    public class ChartPoint
    {
        private string sName;
        private double dValue;

        /// <summary>
        /// Assigns through the properties; there is no parameterless constructor, so callers must
        /// supply both values.
        /// </summary>
        public ChartPoint(string name, double value)
        {
            this.Name = name;
            this.Value = value;
        }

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
        public double Value
        {
            get
            {
                return dValue;
            }

            set
            {
                dValue = value;
            }
        }
    }
}
