/*
 * WPF helpers for the filtering UI. A behavior makes a HyperlinkEdit step a selection through a
 * list on each navigation request. Another keeps a DXTabControl in sync with an
 * ExcelStyleFilterModel's SelectedFilterModel in both directions. Inherited attached properties
 * pass an in-place editor owner, a filter model and a filter element down the element tree, and
 * FilterElementHelper hands a filter model on to a FilterElement only when the types match
 * exactly.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.Grid.Native;
using DevExpress.Xpf.Editors;

namespace DevExpress.Xpf.Core.FilteringUI.Native {
	public sealed class HyperlinkToogleBehavior : Behavior<HyperlinkEdit> {
		public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register("SelectedItem", typeof(object), typeof(HyperlinkToogleBehavior), new PropertyMetadata(null));
		public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(IList), typeof(HyperlinkToogleBehavior), new PropertyMetadata(null));
		public object SelectedItem {
			get { return GetValue(SelectedItemProperty); }
			set { SetValue(SelectedItemProperty, value); }
		}
		public IList ItemsSource {
			get { return (IList)GetValue(ItemsSourceProperty); }
			set { SetValue(ItemsSourceProperty, value); }
		}
		protected override void OnAttached() {
			base.OnAttached();
			AssociatedObject.RequestNavigation += OnRequestNavigation;
		}
		protected override void OnDetaching() {
			AssociatedObject.RequestNavigation -= OnRequestNavigation;
			base.OnDetaching();
		}
		/// <summary>
		/// Moves to the next item and wraps after the last one: with three items and SelectedItem
		/// at index 2, it becomes source[0]. Nothing changes when ItemsSource is null or does not
		/// contain SelectedItem.
		/// </summary>
		void OnRequestNavigation(object sender, HyperlinkEditRequestNavigationEventArgs e) {
			var source = ItemsSource;
			if(source == null) return;
			var index = source.IndexOf(SelectedItem);
			if(index < 0) return;
			SelectedItem = index + 1 < source.Count ? source[index + 1] : source[0];
		}
	}
	public static class FilterEditorHelper {
		/// <summary>
		/// Because the property inherits, setting it on a container makes the owner readable from
		/// every descendant through GetInplaceEditorOwner.
		/// </summary>
		public static readonly DependencyProperty InplaceEditorOwnerProperty =
			DependencyProperty.RegisterAttached("InplaceEditorOwner", typeof(InplaceEditorOwnerBase), typeof(FilterEditorHelper), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));
		public static InplaceEditorOwnerBase GetInplaceEditorOwner(DependencyObject obj) {
			return (InplaceEditorOwnerBase)obj.GetValue(InplaceEditorOwnerProperty);
		}
		public static void SetInplaceEditorOwner(DependencyObject obj, InplaceEditorOwnerBase value) {
			obj.SetValue(InplaceEditorOwnerProperty, value);
		}
	}
	public class ExcelStyleTabControlBehavior : Behavior<DXTabControl> {
		protected override void OnAttached() {
			base.OnAttached();
			// The one-way binding carries the model's selection to the tabs, and SelectionChanged
			// carries the user's choice back by index into FilterModels.
			System.Windows.Data.BindingOperations.SetBinding(AssociatedObject, DXTabControl.SelectedItemProperty, new System.Windows.Data.Binding("SelectedFilterModel") { Mode = System.Windows.Data.BindingMode.OneWay });
			AssociatedObject.SelectionChanged += AssociatedObject_SelectionChanged;
		}
		void AssociatedObject_SelectionChanged(object sender, DevExpress.Xpf.Core.TabControlSelectionChangedEventArgs e) {
			var model = AssociatedObject.DataContext as ExcelStyleFilterModel;
			// Skips when DataContext is not an ExcelStyleFilterModel, when no filter model is
			// selected yet, or when the selection is cleared; the tab index must line up with
			// positions in FilterModels.
			if(model?.SelectedFilterModel == null || e.NewSelectedIndex == -1) return;
			model.SelectedFilterModel = model.FilterModels[e.NewSelectedIndex];
		}
		protected override void OnDetaching() {
			AssociatedObject.SelectionChanged -= AssociatedObject_SelectionChanged;
			base.OnDetaching();
		}
	}
	public static class FilterElementHelper {
		/// <summary>
		/// Inheritance makes the callback run on each element that receives a new value, so nested
		/// FilterElements pick up a model set on an ancestor.
		/// </summary>
		public static readonly DependencyProperty FilterModelProperty =
			DependencyProperty.RegisterAttached("FilterModel", typeof(FilterModelBase), typeof(FilterElementHelper), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits, OnFilterModelPropertyChanged));
		public static readonly DependencyProperty FilterElementProperty =
			DependencyProperty.RegisterAttached("FilterElement", typeof(FilterElement), typeof(FilterElementHelper), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));
		static void OnFilterModelPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			var filterElement = d as FilterElement;
			var filterModel = (FilterModelBase)e.NewValue;
			if(filterElement != null && IsSupportedFilterModel(filterElement, filterModel))
				filterElement.FilterModel = filterModel;
		}
		static bool IsSupportedFilterModel(FilterElement filterElement, FilterModelBase filterModel) {
			// Null is always accepted so clearing the value also clears FilterElement.FilterModel,
			// while any other model needs an exact runtime type match, so a subclass is rejected.
			if(filterModel == null) return true;
			return filterElement.FilterModelType == filterModel.GetType();
		}
		public static FilterModelBase GetFilterModel(DependencyObject obj) {
			return (FilterModelBase)obj.GetValue(FilterModelProperty);
		}
		public static void SetFilterModel(DependencyObject obj, FilterModelBase value) {
			obj.SetValue(FilterModelProperty, value);
		}
		public static FilterElement GetFilterElement(DependencyObject obj) {
			return (FilterElement)obj.GetValue(FilterElementProperty);
		}
		public static void SetFilterElement(DependencyObject obj, FilterElement value) {
			obj.SetValue(FilterElementProperty, value);
		}
	}
}
