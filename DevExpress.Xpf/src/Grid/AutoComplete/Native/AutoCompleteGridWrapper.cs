/*
 * Adapts a GridControl to act as the selector inside an AutoSuggestEdit popup. SetupEditor binds
 * the grid to the owner edit's items and forces row navigation with no multi-selection. It also
 * copies the selection event mode and close-on-click options from the owner's property provider
 * and hooks mouse and focus events. ClearEditor unhooks those events and clears the selection, so
 * the two calls go in pairs. Navigation keys pressed in the edit become grid row moves.
 */
using System.Collections;
using System.Windows;
using System.Windows.Input;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Popups;
using DevExpress.Xpf.Editors.Native;
using DevExpress.Xpf.Editors.Helpers;
using DevExpress.Xpf.Grid;

namespace DevExpress.Xpf.Grid.AutoComplete.Native {
	public class AutoCompleteGridWrapper : SelectorWrapper {
		GridControl Grid { get { return (GridControl)Selector; } }
		public override object SelectedItem { get { return Grid.SelectedItem; } }
		SelectionEventMode SelectionEventMode { get; set; }
		bool ClosePopupOnClick { get; set; }
		public AutoSuggestEdit OwnerEdit { get { return (AutoSuggestEdit)BaseEdit.GetOwnerEdit(Grid); } }
		AutoSuggestEditPropertyProvider PropertyProvider { get { return (AutoSuggestEditPropertyProvider)ActualPropertyProvider.GetProperties(OwnerEdit); } }
		public AutoCompleteGridWrapper(DataControlBase element) : base(element) {
		}
		public override void SyncWithOwnerEdit(bool syncDataSource) {
		}
		public override void SyncValuesWithOwnerEdit(bool resetTotals) {
		}
		public override bool ProcessPreviewKeyDown(KeyEventArgs e) {
			// A read-only or detached edit leaves keys to other handlers by returning false.
			if (OwnerEdit == null || OwnerEdit.IsReadOnly) return false;
			ModifierKeys modifierKeys = ModifierKeysHelper.GetKeyboardModifiers(e);
			if (ModifierKeysHelper.IsAltPressed(modifierKeys)) return false;
			var key = e.Key;
			// A key routed as a system key is matched through SystemKey.
			if (e.Key == Key.System) key = e.SystemKey;
			switch (key) {
				case Key.Up:
					e.Handled = true;
					Grid.DataView.MovePrevRow();
					break;
				case Key.Down:
					e.Handled = true;
					Grid.DataView.MoveNextRow();
					break;
				case Key.PageDown:
					e.Handled = true;
					Grid.DataView.MoveNextPage();
					break;
				case Key.PageUp:
					e.Handled = true;
					Grid.DataView.MovePrevPage();
					break;
				// Any other key is left unhandled, so the edit processes it itself.
				default:
					return false;
			}
			return true;
		}
		public override bool ProcessKeyDown(System.Windows.Input.KeyEventArgs e) {
			return e.Handled;
		}
		public override System.Collections.IEnumerable GetSelectedItems() {
			return Grid.SelectedItems;
		}
		public override void SetupEditor() {
			// An ItemsSource already set on the grid is kept; otherwise the grid follows the owner
			// edit's ItemsSource.
			if (!Grid.IsPropertySet(DataControlBase.ItemsSourceProperty))
				Grid.SetBinding(DataControlBase.ItemsSourceProperty, new System.Windows.Data.Binding("ItemsSource") { Source = OwnerEdit });

			Grid.View.NavigationStyle = GridViewNavigationStyle.Row;
			Grid.SelectionMode = MultiSelectMode.None;

			SelectionEventMode = PropertyProvider.SelectionEventMode;
			ClosePopupOnClick = PropertyProvider.ClosePopupOnClick;

			Grid.MouseDown += NotifyMouseDown;
			Grid.MouseUp += NotifyMouseUp;
			Grid.View.FocusedRowHandleChanged += ViewOnFocusedRowHandleChanged;
			SetSelectorWrapper(Grid, this);
		}
		/// <summary>
		/// PostPopupValue tracks whether the grid currently has a selected item.
		/// </summary>
		void ViewOnFocusedRowHandleChanged(object sender, FocusedRowHandleChangedEventArgs e) {
			PostPopupValue = Grid.SelectedItem != null;
		}
		public override void NotifyMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {}
		public override void NotifyMouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e) {
			// Only a release with the left button up counts, so the popup closes once a click
			// completes rather than on press.
			if (e.LeftButton != MouseButtonState.Released) return;
			var rowHandle = Grid.View.GetRowHandleByMouseEventArgs(e);
			if (IsDataRowRowHandle(rowHandle) && ClosePopupOnClick)
				OwnerEdit.ClosePopup();
		}
		public override void ClearEditor() {
			Grid.MouseDown -= NotifyMouseDown;
			Grid.MouseUp -= NotifyMouseUp;
			Grid.View.FocusedRowHandleChanged -= ViewOnFocusedRowHandleChanged;
			Grid.SetCurrentValue(GridControl.SelectedItemProperty, null);
			SetSelectorWrapper(Grid, null);
		}
		/// <summary>
		/// Returns false for group rows, the invalid handle and two other fixed handles; any other
		/// handle counts as a data row.
		/// </summary>
		bool IsDataRowRowHandle(int rowHandle) {
			if (Grid.IsGroupRowHandle(rowHandle))
				return false;
			return rowHandle != GridControl.InvalidRowHandle
				&& rowHandle != -2147483647
				&& rowHandle != -999997;
		}
	}
}
