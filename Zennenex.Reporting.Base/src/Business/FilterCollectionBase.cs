/*
 * Holds a report's filters as a list of name/value pairs and lets callers read or write a value by
 * name through an indexer, which throws when the name is absent; the filter definition class and
 * data-type enum describe what kinds of filters exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zennenex.Reporting.Base.Business
{
    /// <summary>
    /// Classes that will be the user interface for reports developers should inherit from this base class
    /// </summary>
    public class FilterCollectionBase
    {
        private List<Filter> _filters;       
        public FilterCollectionBase()
        {
            _filters = new List<Filter>();
        }
        public List<Filter> Filters { get { return _filters; } }
        /// <summary>
        /// Builds and returns a new empty list on each call, so this class itself supplies no
        /// definitions.
        /// </summary>
        public List<FilterDefinition> GetAvailableFilters()
        {
            return new List<FilterDefinition>();
        }
        public object this[string filterName]
        {
            get
            {
                // Names are matched with ordinal, case-sensitive string equality; when names
                // repeat, only the first match is read or written.
                if (_filters.Where(f=>f.Name== filterName).Any())
                    return _filters.Where(f=>f.Name==filterName).FirstOrDefault().Value;
                else
                    throw new Exception(string.Format("The \"{0}\" class does not have \"{1}\" property", GetType().Name,filterName));
            }
            set {
                if (_filters.Where(f => f.Name == filterName).Any())
                    _filters.Where(f => f.Name == filterName).FirstOrDefault().Value = value;
                else
                    throw new Exception(string.Format("The \"{0}\" class does not have \"{1}\" property", GetType().Name, filterName));
            }
        }        
    }

    public class FilterDefinition
    {
        public string Name { get; set; }
        public FilterDataType DataType { get; set; }
    }

    public enum FilterDataType
    {
        DatePeriod,
        Date,
        Time,
        DateTime,
        WholeNumber,
        FloatNumber,
        ReferencialChoice,
        StaticChoice
    }
}
