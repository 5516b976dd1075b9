/*
 * Wraps the column expressions a query groups by. The list is kept by reference, so later changes
 * to it show through.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.BusinessLogic.Console.Grouping.Business.GroupFiltering.BaseFiltering
{
    public class BaseEntityGroupBy
    {
        #region Ctor
        public BaseEntityGroupBy(List<string> value)
        {
            Value = value;
        }
        #endregion

        #region Properties
        public List<string> Value { get; set; }
        #endregion
    }
}
