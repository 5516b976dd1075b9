/*
 * Lists, for a grid view and for a tree list view, the fields that the displayed data depends on.
 * Each provider starts from the base class entries and appends entries for its data controller's
 * summaries and sort info. When the view has no data controller yet, it returns an empty sequence.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data;
using DevExpress.Data.Helpers;
using DevExpress.Data.TreeList;
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.Data;
using DevExpress.Xpf.Grid.TreeList;

namespace DevExpress.Xpf.Grid.Core.Native {
	class GridViewDataDependentEntityProvider : DataDependentEntityProviderBase {
		readonly GridViewBase gridView;
		public GridViewDataDependentEntityProvider(GridViewBase view)
			: base(view) {
			gridView = view;
		}

		public override IEnumerable<DataDependentEntityInfo> GetDataDependentEntityInfo() {
			var dataController = ((DataViewBase)gridView).DataProviderBase?.DataController;
			if(dataController == null) {
				return Enumerable.Empty<DataDependentEntityInfo>();
			}
			// Unlike the tree list provider, this one also adds group summaries and passes the
			// control's actual group count along with the sort info.
			return base.GetDataDependentEntityInfo()
				.Concat(GetSummaryDataDependentEntityInfo(dataController.TotalSummary, summaryItem => new DataDependentEntity().AddTotalSummary(summaryItem)))
				.Concat(GetSummaryDataDependentEntityInfo(dataController.GroupSummary, summaryItem => new DataDependentEntity().AddGroupSummary(summaryItem)))
				.Concat(GetSortingDataDependentEntityInfo(dataController.SortInfo.ToArray(), ((DataViewBase)gridView).DataControl.ActualGroupCountCore));
		}
	}
	class TreeListViewDataDependentEntityProvider : DataDependentEntityProviderBase {
		readonly TreeListView treeListView;
		public TreeListViewDataDependentEntityProvider(TreeListView view)
			: base(view) {
			treeListView = view;
		}

		public override IEnumerable<DataDependentEntityInfo> GetDataDependentEntityInfo() {
			var dataController = treeListView.TreeListDataProvider?.Controller;
			if(dataController == null) {
				return Enumerable.Empty<DataDependentEntityInfo>();
			}
			// The sort info is passed a group count of 0. The checkbox-enabled and expand state
			// field names each add one entry that flags the matching node-state property.
			return base.GetDataDependentEntityInfo()
				.Concat(GetSummaryDataDependentEntityInfo(dataController.TotalSummary, summaryItem => new DataDependentEntity().AddTotalSummary(summaryItem)))
				.Concat(GetSortingDataDependentEntityInfo(dataController.SortInfo.ToArray(), 0))
				.Concat(new DataDependentEntityInfo(treeListView.IsCheckBoxEnabledFieldName.Yield(),
					new DataDependentEntity().Update(isCheckBoxEnabledProperty:true), false).Yield())
				.Concat(new DataDependentEntityInfo(treeListView.ExpandStateFieldName.Yield(),
					new DataDependentEntity().Update(isExpandStateProperty: true), false).Yield());
		}
		
	}
}
