/*
 * Describes one filterable field of a FilterBehavior and reports its property changes to that
 * behavior. FilterFieldCollection gives each added field the behavior through SetOwner and clears
 * it with SetOwner(null) on removal or reset. The property-changed callbacks forward through Owner
 * to FilteringContext notifications or to criteria, display-text and unbound updates, and do
 * nothing while Owner is null. EditSettings are rooted at the owner's associated element through
 * LogicalTreeWrapper.SetRoot, and a stored undo action releases that link before every rebind.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpf.Editors;
using System.Windows.Markup;
using DevExpress.Data.Filtering.Exceptions;
using DevExpress.Xpf.Editors.Helpers;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using System.Windows.Controls;
using DevExpress.Xpf.Core.FilteringUI.Native;
using System.Collections;
using DevExpress.Xpf.Utils;
using DevExpress.Data.Filtering;
using DevExpress.Xpf.Bars.Native;

namespace DevExpress.Xpf.Core.FilteringUI {
	#region FilterField
	/// <summary>
	/// Element content written inside a FilterField tag in XAML is assigned to EditSettings.
	/// </summary>
	[ContentProperty("EditSettings")]
	public class FilterField : Freezable {
		public static readonly DependencyProperty FieldNameProperty = DependencyProperty.Register("FieldName", typeof(string), typeof(FilterField), new PropertyMetadata(null));
		public static readonly DependencyProperty CaptionProperty = DependencyProperty.Register("Caption", typeof(object), typeof(FilterField), new PropertyMetadata(null, (d, e) => ((FilterField)d).OnCaptionChanged()));
		public static readonly DependencyProperty CaptionTemplateProperty = DependencyProperty.Register("CaptionTemplate", typeof(DataTemplate), typeof(FilterField), new PropertyMetadata(null));
		public static readonly DependencyProperty ShowAllFilterValuesProperty = DependencyProperty.Register("ShowAllFilterValues", typeof(bool?), typeof(FilterField), new PropertyMetadata(null));
		/// <summary>
		/// RoundDateTime defaults to true, and RoundDateTime and RoundDateDisplayFormat share one
		/// callback, so a change to either sends the same round-date notification for FieldName.
		/// </summary>
		public static readonly DependencyProperty RoundDateTimeProperty = DependencyProperty.Register("RoundDateTime", typeof(bool), typeof(FilterField), new PropertyMetadata(true, (d, e) => ((FilterField)d).OnRoundDateTimeChanged()));
		public static readonly DependencyProperty FilterModeProperty = DependencyProperty.Register("FilterMode", typeof(ColumnFilterMode), typeof(FilterField), new PropertyMetadata(ColumnFilterMode.Value));
		public static readonly DependencyProperty RoundDateDisplayFormatProperty = DependencyProperty.Register("RoundDateDisplayFormat", typeof(string), typeof(FilterField), new PropertyMetadata(null, (d, e) => ((FilterField)d).OnRoundDateTimeChanged()));
		public static readonly DependencyProperty EditSettingsProperty = DependencyProperty.Register("EditSettings", typeof(BaseEditSettings), typeof(FilterField), new PropertyMetadata(null, (d, e) => ((FilterField)d).OnEditSettingsChanged()));
		public static readonly DependencyProperty PredefinedFiltersProperty = DependencyProperty.Register("PredefinedFilters", typeof(PredefinedFilterCollection), typeof(FilterField), new PropertyMetadata(null, (d, e) => ((FilterField)d).OnPredefindeFiltersChanged()));
		public static readonly DependencyProperty GroupFieldsProperty = DependencyProperty.Register("GroupFields", typeof(string), typeof(FilterField), new PropertyMetadata(null, (d, e) => ((FilterField)d).OnGroupFieldsChanged()));
		public static readonly DependencyProperty UnboundExpressionProperty = DependencyProperty.Register("UnboundExpression", typeof(string), typeof(FilterField), new PropertyMetadata(null, (d, e) => ((FilterField)d).OnUnboundChanged()));
		/// <summary>
		/// Set only through SetOwner; until then the null-conditional calls in the callbacks below
		/// drop every change silently.
		/// </summary>
		internal FilterBehavior Owner { get; private set; }
		public string FieldName {
			get { return (string)GetValue(FieldNameProperty); }
			set { SetValue(FieldNameProperty, value); }
		}
		public object Caption {
			get { return GetValue(CaptionProperty); }
			set { SetValue(CaptionProperty, value); }
		}
		public DataTemplate CaptionTemplate {
			get { return (DataTemplate)GetValue(CaptionTemplateProperty); }
			set { SetValue(CaptionTemplateProperty, value); }
		}
		public bool? ShowAllFilterValues {
			get { return (bool?)GetValue(ShowAllFilterValuesProperty); }
			set { SetValue(ShowAllFilterValuesProperty, value); }
		}
		public bool RoundDateTime {
			get { return (bool)GetValue(RoundDateTimeProperty); }
			set { SetValue(RoundDateTimeProperty, value); }
		}
		public ColumnFilterMode FilterMode {
			get { return (ColumnFilterMode)GetValue(FilterModeProperty); }
			set { SetValue(FilterModeProperty, value); }
		}
		public string RoundDateDisplayFormat {
			get { return (string)GetValue(RoundDateDisplayFormatProperty); }
			set { SetValue(RoundDateDisplayFormatProperty, value); }
		}
		public BaseEditSettings EditSettings {
			get { return (BaseEditSettings)GetValue(EditSettingsProperty); }
			set { SetValue(EditSettingsProperty, value); }
		}
		public PredefinedFilterCollection PredefinedFilters {
			get { return (PredefinedFilterCollection)GetValue(PredefinedFiltersProperty); }
			set { SetValue(PredefinedFiltersProperty, value); }
		}
		public string GroupFields {
			get { return (string)GetValue(GroupFieldsProperty); }
			set { SetValue(GroupFieldsProperty, value); }
		}
		public string UnboundExpression {
			get { return (string)GetValue(UnboundExpressionProperty); }
			set { SetValue(UnboundExpressionProperty, value); }
		}
		void OnPredefindeFiltersChanged() {
			// Freezing makes the assigned collection unmodifiable, so changing predefined filters
			// later means assigning a new collection, which runs this callback again.
			PredefinedFilters?.Freeze();
			Owner?.UpdateActualFilterCriteria();
		}
		void OnRoundDateTimeChanged() {
			Owner?.FilteringContext.NotifyRoundDateChanged(FieldName);
		}
		void OnGroupFieldsChanged() {
			Owner?.FilteringContext.NotifyGroupFieldsChanged(FieldName);
		}
		void OnEditSettingsChanged() {
			Owner?.FilteringContext.NotifyEditSettingsChanged(FieldName);
			// Rebinding after the notification releases the old settings object and roots the new
			// one at the owner's element.
			UdateEditSettingsInheritance();
		}
		void OnUnboundChanged() {
			Owner?.OnColumnUnboundChanged();
		}
		void OnCaptionChanged() {
			Owner?.UpdateFilterDisplayText();
		}
		/// <summary>
		/// Undo action for the last SetRoot call; null when no settings object is currently rooted.
		/// </summary>
		Action clearEditSettingsInheritance;
		internal void UdateEditSettingsInheritance() {
			// Clearing first releases the previous settings even when the new value is null or
			// there is no owner yet.
			ClearEditSettingsInheritance();
			if (EditSettings != null && Owner != null && Owner.AssociatedObject != null) {
				// The cast requires AssociatedObject to be a FrameworkElement; any other type
				// throws InvalidCastException here.
				LogicalTreeWrapper.SetRoot(EditSettings, (FrameworkElement)Owner.AssociatedObject);
				// Captures the current instance so the undo action releases that exact object,
				// even after EditSettings has been replaced and the property returns the new one.
				var clojuredSettings = EditSettings;
				clearEditSettingsInheritance = () => LogicalTreeWrapper.SetRoot(clojuredSettings, null);
			}
		}
		internal void ClearEditSettingsInheritance() {
			clearEditSettingsInheritance?.Invoke();
			clearEditSettingsInheritance = null;
		}
		/// <summary>
		/// With null this only clears the inheritance link, because UdateEditSettingsInheritance
		/// roots nothing without an owner.
		/// </summary>
		internal void SetOwner(FilterBehavior behavior) {
			Owner = behavior;
			UdateEditSettingsInheritance();
		}
		/// <summary>
		/// Freezable requires this factory for cloning; the base class copies the property values
		/// into the new instance.
		/// </summary>
		protected override Freezable CreateInstanceCore() {
			return new FilterField();
		}
	}
	#endregion
	#region FilterFieldCollection
	public class FilterFieldCollection : FreezableCollection<FilterField> {
		readonly FilterBehavior behavior;
		/// <summary>
		/// Snapshot of the items after the last change, needed because a Reset event carries no
		/// OldItems, so the previous contents can only be found here.
		/// </summary>
		List<FilterField> copy = new List<FilterField>();
		public FilterFieldCollection(FilterBehavior behavior) {
			((System.Collections.Specialized.INotifyCollectionChanged)this).CollectionChanged += CollectionChanged;
			this.behavior = behavior;
		}
		public FilterField this[string fieldName] {
			// Returns the first field whose FieldName matches, or null when none does; with
			// duplicate names, later fields cannot be reached this way.
			get { return this.FirstOrDefault(x => x.FieldName == fieldName); }
		}
		void CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e) {
			if(e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
				OnAdded(e);
			if(e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
				OnRemoved(e.OldItems);
			// A replace is handled as a remove followed by an add, so the old field loses its
			// owner before the new one gains it.
			if(e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Replace) {
				OnRemoved(e.OldItems);
				OnAdded(e);
			}
			if(e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Reset)
				OnRemoved(copy);
			// The snapshot is refreshed after every action, including Move, so the next Reset
			// releases exactly the current items.
			copy = this.ToList();
		}
		void OnAdded(System.Collections.Specialized.NotifyCollectionChangedEventArgs e) {
			foreach(FilterField item in e.NewItems) {
				item.SetOwner(behavior);
				NotifyFieldAddedRemoved(item);
				// Only fields with an unbound expression, or ones the behavior reports as complex,
				// trigger the unbound update when they are added.
				if(!string.IsNullOrEmpty(item.UnboundExpression) || behavior.IsComplextField(item))
					behavior.OnColumnUnboundChanged();
				// Runs once per item, so adding three fields refreshes the display text three
				// times.
				behavior.UpdateFilterDisplayText();
			}
		}
		void OnRemoved(IList items) {
			foreach(FilterField item in items) {
				// Notifications below go through the collection's behavior field, not Owner, so
				// they still reach the behavior after the owner is cleared.
				item.SetOwner(null);
				NotifyFieldAddedRemoved(item);
				behavior.UpdateFilterDisplayText();
			}
		}
		void NotifyFieldAddedRemoved(FilterField item) {
			behavior.FilteringContext.NotifyColumnAddedRemoved(item.FieldName);
		}
	}
	#endregion
}
