using System.Collections.Generic;

namespace Zennenex.POS.BusinessLogic.DataVirtualization
{
    /// <summary>
    /// Interface of item providers for the UI virtualization manager. There is no way to define
    /// a generic interface for a collection of T. We also may want to add insert / edit methods
    /// which would require another interface.
    /// 
    /// </summary>
    public interface IItemsProvider<T>
    {
        /// <summary>
        /// Fetch the total count of items.
        /// </summary>
        /// <returns>The count of items.</returns>
        int FetchCount();

        /// <summary>
        /// Fetches a range of items.
        /// </summary>
        /// <param name="startIndex">Start index for the fetch.</param>
        /// <param name="count">Number of items to fetch.</param>
        /// <returns></returns>
        IList<T> FetchRange(int startIndex, int count);
    }
}
