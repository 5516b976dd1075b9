/*
 * Models one named series of ChartPoint values as a data contract whose points list starts empty.
 */
using System.Runtime.Serialization;

namespace Zennenex.Reporting.Base.Model
{
    using System.Collections.Generic;


    [DataContract]
    public class ChartSeri
    {
        private string sName;
        private List<ChartPoint> colPoints;

        /// <summary>
        /// The empty list lets points be added right away, though the Points setter can still
        /// replace it with null.
        /// </summary>
        public ChartSeri()
        {
            this.Points = new List<ChartPoint>();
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
        public List<ChartPoint> Points
        {
            get
            {
                return colPoints;
            }

            set
            {
                colPoints = value;
            }
        }
    }
}
