/*
 * Copies any sequence into a new BindingList, keeping the sequence's enumeration order.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Zennenex.POS.Online.Core.Helpers
{
    public static class ExtensionHelper
    {
        public static BindingList<T> ToBindingList<T>(this IEnumerable<T> listEnumerable)
        {
            var bindingList = new BindingList<T>();
            // The source is enumerated once, item by item; a null source throws here when the
            // foreach starts.
            foreach (var item in listEnumerable)
                bindingList.Add(item);
            return bindingList;
        }
    }
}
