/*
 * Pairs any object with any enum value. Both are set only through the constructor, and a default
 * instance holds null in each.
 */
using System;

namespace Zennenex.POS.BusinessLogic.Console.Grouping.Business.GroupFiltering.BaseFiltering
{
    public struct BaseEntityData
    {
        #region Ctor
        public BaseEntityData(object objectValue, Enum enumValue)
        {
            ObjectData = objectValue;
            EnumData = enumValue;

        }
        #endregion
        #region Props

        public object ObjectData { get; private set; }
        public Enum EnumData { get; private set; }
        #endregion

    }
}
