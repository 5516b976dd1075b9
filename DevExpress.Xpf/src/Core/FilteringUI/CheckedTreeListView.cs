/*
 * Tree list view that adjusts row layout for filter trees. GetServiceIndentsCount drops by one
 * unless HasGroupedNodes is true, and a change of that property calls UpdateRows. Level-0 rows
 * report one extra margin level while their fixed content width and cell widths each lose one
 * RowIndent. The view behavior, row control, cells control and margin control are nested
 * subclasses reached through the factory overrides.
 */
using DevExpress.Mvvm.UI.Native;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.Native;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows;

namespace DevExpress.Xpf.Core.FilteringUI {
	[Browsable(false), DXToolboxBrowsable(false), EditorBrowsable(EditorBrowsableState.Never)]
	public sealed class CheckedTreeListView : TreeListView {
		public static readonly DependencyProperty HasGroupedNodesProperty;
		static CheckedTreeListView() {
			DependencyPropertyRegistrator<CheckedTreeListView>.New()
				.Register(x => x.HasGroupedNodes, out HasGroupedNodesProperty, false, x => x.UpdateRows());
		}
		public bool HasGroupedNodes {
			get { return (bool)GetValue(HasGroupedNodesProperty); }
			set { SetValue(HasGroupedNodesProperty, value); }
		}
		/// <summary>
		/// Example: if the base reports 2 service indents, this returns 1 while HasGroupedNodes is
		/// false and 2 once it is true.
		/// </summary>
		internal override int GetServiceIndentsCount() {
			return base.GetServiceIndentsCount() - (HasGroupedNodes ? 0 : 1);
		}
		internal override FrameworkElement CreateRowElement(RowData rowData) {
			// Factories for the custom row control and a plain GridRow are both passed with the
			// UseLightweightTemplates.Row flag; only the custom control carries the cells and
			// margin overrides below.
			return TreeListViewBehavior.CreateElement(() => new CheckedTreeListViewRowControl(rowData), () => new GridRow(), UseLightweightTemplates.Row); 
		}
		protected override DataViewBehavior CreateViewBehavior() {
			return new CheckedTreeListViewBehavior(this);
		}

		class CheckedTreeListViewBehavior : TreeListViewBehavior {
			public CheckedTreeListViewBehavior(TreeListView view) : base(view) { }
			protected internal override void UpdateFixedNoneContentWidth(ColumnsRowDataBase rowData) {
				base.UpdateFixedNoneContentWidth(rowData);
				// Root rows lose one RowIndent of fixed content width; with RowIndent 20, a base
				// width of 300 becomes 280, while deeper rows keep the base value.
				rowData.FixedNoneContentWidth -= rowData.Level == 0 ? TreeListView.RowIndent : 0d;
			}
		}
		class CheckedTreeListViewRowControl : RowControl {
			internal CheckedTreeListViewRowControl(RowData rowData)
				: base(rowData) {
			}
			protected override CellsControl CreateCellsControl(Func<RowData, IList<GridColumnData>> getCellDataFunc, Func<BandsLayoutBase, IList<BandBase>> getBandsFunc) {
				return new CheckedTreeListViewCellsControl(this, getCellDataFunc, getBandsFunc);
			}
			internal override RowMarginControl CreateRowMarginControl(RowData rowData) {
				return new CheckedTreeListViewRowMarginControl(rowData);
			}
		}
		class CheckedTreeListViewCellsControl : CellsControl {
			public CheckedTreeListViewCellsControl(RowControl rowControl, Func<RowData, IList<GridColumnData>> getCellDataFunc, Func<BandsLayoutBase, IList<BandBase>> getBandsFunc) : base(rowControl, getCellDataFunc, getBandsFunc) { }
			CheckedTreeListView View { get { return (CheckedTreeListView)base.View; } }
			protected override void UpdateElementWidth(FrameworkElement element, GridCellData cellData) {
				base.UpdateElementWidth(element, cellData);
				// Applies the same level-0 reduction to each cell element's width after the base
				// has set it.
				element.Width -= cellData.RowData.Level == 0 ? View.RowIndent : 0d;
			}
		}
		class CheckedTreeListViewRowMarginControl : RowMarginControl {
			public CheckedTreeListViewRowMarginControl(RowData rowData) : base(rowData) { }
			protected override int ActualRowLevel {
				// Adds 1 to the base level for rows whose RowLevel is 0, so a base value of 0
				// becomes 1; deeper rows are unchanged.
				get { return base.ActualRowLevel + (RowData.RowLevel == 0 ? 1 : 0); }
			}
		}
	}
}
