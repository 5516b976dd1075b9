/*
 * Turns a result table into Year items, one per row. It reads the Id and Name columns, and an
 * empty table gives an empty list.
 */
using Garnono.Core.Models;
using System;
using System.Collections.Generic;
using System.Data;

namespace Garnono.DataTier.DataService.Maper
{
    public class CyvetixYearsMap 
    {
        public List<Year> Map(DataTable cyvetixExistInDataTier)
        {
            List<Year> cyvetixYears = new List<Year>();
            if (cyvetixExistInDataTier.Rows.Count > 0)
                foreach (DataRow _year in cyvetixExistInDataTier.Rows)
                {
                    Year year = new Year();

                    // A NULL Id reads as DBNull with empty text and leaves Id at 0. Both columns
                    // must exist, or the indexer throws.
                    if (_year["Id"] != null && !string.IsNullOrEmpty(_year["Id"].ToString().Trim()))
                        year.Id = int.Parse(_year["Id"].ToString());

                    if (_year["Name"] != null)
                        year.Name = _year["Name"].ToString();

                   
                    cyvetixYears.Add(year);
                }
            return cyvetixYears;


        }

    }
}
