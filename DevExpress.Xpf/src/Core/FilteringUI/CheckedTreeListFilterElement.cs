/*
 * Filter element backed by a CheckedTreeListFilterModel, with five dependency properties that
 * mirror model settings: date and string tree types, blank handling of empty strings, search panel
 * visibility and select-all on a null filter. Every change of these properties calls SyncModel,
 * and SyncModelCore copies all five values onto the model. When the content template is applied,
 * the template's tree list view is bound to the model's nodes and sublevel fetching through
 * bindings rooted at this element.
 */
using DevExpress.Mvvm.UI.Native;
using DevExpress.Xpf.Grid;
using System;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Data;

namespace DevExpress.Xpf.Core.FilteringUI {
	public class CheckedTreeListFilterElement : FilterElement {
		/// <summary>
		/// Defaults set in the static constructor: Hierarchical date trees, ByFirstSeparator string
		/// trees, ImplyEmptyStringLikeBlank and ShowSearchPanel true, SelectAllWhenFilterIsNull
		/// false.
		/// </summary>
		public static readonly DependencyProperty DateTimeFilterTreeTypeProperty, StringFilterTreeTypeProperty, ImplyEmptyStringLikeBlankProperty,
			ShowSearchPanelProperty, SelectAllWhenFilterIsNullProperty;
		static CheckedTreeListFilterElement() {
			DependencyPropertyRegistrator<CheckedTreeListFilterElement>.New()
				.Register(x => x.DateTimeFilterTreeType, out DateTimeFilterTreeTypeProperty, DateTimeFilterTreeType.Hierarchical, x => x.SyncModel())
				.Register(x => x.StringFilterTreeType, out StringFilterTreeTypeProperty, StringFilterTreeType.ByFirstSeparator, x => x.SyncModel())
				.Register(x => x.ImplyEmptyStringLikeBlank, out ImplyEmptyStringLikeBlankProperty, true, x => x.SyncModel())
				.Register(x => x.ShowSearchPanel, out ShowSearchPanelProperty, true, x => x.SyncModel())
				.Register(x => x.SelectAllWhenFilterIsNull, out SelectAllWhenFilterIsNullProperty, false, x => x.SyncModel())
				.OverrideDefaultStyleKey();
		}
		static void SyncModel(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			((CheckedTreeListFilterElement)d).SyncModel();
		}
		public CheckedTreeListFilterElement() : base(typeof(CheckedTreeListFilterModel)) { }
		public DateTimeFilterTreeType DateTimeFilterTreeType {
			get { return (DateTimeFilterTreeType)GetValue(DateTimeFilterTreeTypeProperty); }
			set { SetValue(DateTimeFilterTreeTypeProperty, value); }
		}
		public StringFilterTreeType StringFilterTreeType {
			get { return (StringFilterTreeType)GetValue(StringFilterTreeTypeProperty); }
			set { SetValue(StringFilterTreeTypeProperty, value); }
		}
		public bool ImplyEmptyStringLikeBlank {
			get { return (bool)GetValue(ImplyEmptyStringLikeBlankProperty); }
			set { SetValue(ImplyEmptyStringLikeBlankProperty, value); }
		}
		public bool ShowSearchPanel {
			get { return (bool)GetValue(ShowSearchPanelProperty); }
			set { SetValue(ShowSearchPanelProperty, value); }
		}
		public bool SelectAllWhenFilterIsNull {
			get { return (bool)GetValue(SelectAllWhenFilterIsNullProperty); }
			set { SetValue(SelectAllWhenFilterIsNullProperty, value); }
		}
		/// <summary>
		/// Sealed so that subclasses can supply a model only through
		/// CreateCheckedTreeListFilterModel, which keeps FilterModel a CheckedTreeListFilterModel
		/// and the cast in SyncModelCore valid.
		/// </summary>
		internal sealed override FilterModelBase CreateFilterModel(FilterModelClient client) {
			return CreateCheckedTreeListFilterModel(client);
		}
		internal virtual CheckedTreeListFilterModel CreateCheckedTreeListFilterModel(FilterModelClient client) {
			return new CheckedTreeListFilterModel(client);
		}
		/// <summary>
		/// Base synchronization runs first, then each of the five properties is copied
		/// unconditionally, so the model also receives values that are still at their defaults.
		/// </summary>
		protected override void SyncModelCore() {
			base.SyncModelCore();
			var filterModel = (CheckedTreeListFilterModel)FilterModel;
			filterModel.DateTimeFilterTreeType = DateTimeFilterTreeType;
			filterModel.StringFilterTreeType = StringFilterTreeType;
			filterModel.ImplyEmptyStringLikeBlank = ImplyEmptyStringLikeBlank;
			filterModel.ShowSearchPanel = ShowSearchPanel;
			filterModel.SelectAllWhenFilterIsNull = SelectAllWhenFilterIsNull;
		}
		internal override void OnFilterElementContentPresenterApplyTemplate(Func<string, DependencyObject> getTemplateChild) {
			base.OnFilterElementContentPresenterApplyTemplate(getTemplateChild);
			// The template part is optional: if nothing named treeListView is a TreeListView, or
			// the view has no DataControl, the matching binding is skipped.
			var treeListView = getTemplateChild("treeListView") as TreeListView;
			// Source = this with paths through FilterModel makes the bindings resolve the
			// element's model property rather than capturing one model object.
			treeListView?.SetBinding(TreeListView.FetchSublevelChildrenOnExpandProperty, new Binding("FilterModel.FetchSublevelChildrenOnExpand") { Source = this });
			treeListView?.DataControl?.SetBinding(DataControlBase.ItemsSourceProperty, new Binding("FilterModel.Nodes") { Source = this });
		}
	}
}
