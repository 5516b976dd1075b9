using System;
using System.Collections.Generic;
using System.Linq;

namespace Zennenex.Reporting.Base.Logic
{
    /// <summary>
    /// Provides generic implementation of FilterCollection
    /// </summary>
    public class FilterCollectionBase
    {
        #region Private Fields

        /// <summary>
        /// Contains the list of Filters
        /// </summary>
        private List<Filter> _filters;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of <see cref="FilterCollectionBase"/> class
        /// </summary>
        public FilterCollectionBase()
        {
            _filters = new List<Filter>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the list of <see cref="Filter"/>s
        /// </summary>
        public List<Filter> Filters
        {
            get
            {
                // Hands out the live list, so callers add and remove filters directly and the
                // indexer sees every change.
                return _filters;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns the filter definitions
        /// </summary>
        /// <returns></returns>
        public List<FilterDefinition> GetAvailableFilters()
        {
            // Always returns a new, empty list, so changes to it never reach this collection.
            return new List<FilterDefinition>();
        }

        #endregion

        #region Operable Properties

        /// <summary>
        /// Gets or sets the value of the filter named <paramref name="filterName"/>
        /// </summary>
        /// <param name="filterName"></param>
        /// <returns></returns>
        public object this[string filterName]
        {
            get
            {
                // Names compare with ordinal, case-sensitive equality, and when several filters
                // share a name only the first one is read or written.
                if (_filters.Where(f => f.Name == filterName).Any())
                {
                    return _filters.Where(f => f.Name == filterName)
                        .FirstOrDefault()
                        .Value;
                }
                else
                {
                    // A name with no matching filter throws, so callers cannot read a missing
                    // filter as null.
                    throw new Exception(string.Format("The \"{0}\" class does not have \"{1}\" property",
                        GetType().Name,
                        filterName));
                }
            }

            set
            {
                // Assignment only changes an existing filter and never adds one; an unknown name
                // throws the same error as the getter.
                if (_filters.Where(f => f.Name == filterName).Any())
                {
                    _filters.Where(f => f.Name == filterName)
                        .FirstOrDefault()
                        .Value = value;
                }
                else
                {
                    throw new Exception(string.Format("The \"{0}\" class does not have \"{1}\" property",
                        GetType().Name,
                        filterName));
                }
            }
        }

        #endregion
    }
}
