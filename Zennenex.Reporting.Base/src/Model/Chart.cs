/*
 * Models a named chart of a given ChartType that holds a list of ChartSeri, marked as a data
 * contract so its three members can be serialized.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.Reporting.Base.Model
{
    using System.Runtime.Serialization;

    [DataContract]
    public class Chart
    {
        private string sName;
        private List<ChartSeri> colSeries;
        private ChartType eType;

        /// <summary>
        /// Starts Series as an empty list so a new chart can take series at once without a null
        /// check.
        /// </summary>
        public Chart()
        {
            this.Series = new List<ChartSeri>();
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
        public List<ChartSeri> Series
        {
            get
            {
                return colSeries;
            }

            // Replaces the whole list; assigning null undoes the constructor's empty list.
            set
            {
                colSeries = value;
            }
        }

        [DataMember]
        public ChartType Type
        {
            get
            {
                return eType;
            }

            set
            {
                eType = value;
            }
        }
    }
}
