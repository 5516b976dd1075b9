/*
 * Declares a data modifier contract for data controls that adds a settable
 * DataControlItemsSelector and a flag that turns sort info syncing on or off.
 */
using System.Windows;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.Core.ServerMode;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Data;
using DevExpress.Xpf.Core.Data;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Data.Helpers;
using DevExpress.Xpf.Grid.DataPresenter.Native;

namespace DevExpress.Xpf.Core.DragDrop.Native {
	interface IDataControlModifier : IDataModifier {
		DataControlItemsSelector Selector { get; set; }
		bool AllowSortInfoSync { get; set; }
	}
}
