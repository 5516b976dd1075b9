/*
 * Builds and hosts the editor a user types a filter value into, as the single Grid child of a
 * decorator. Changing any registered property except Value calls UpdateEditor. UpdateEditor
 * discards the previous editors, builds new ones from FilterModel and EditSettings, binds their
 * EditValue to Value, swaps the Grid in and raises EditorChanged. Settings marked user-defined
 * produce one plain editor. Other settings produce a button editor, often paired with a hidden
 * combo box that lists the model's unique values. Nested behaviors route that combo's popup and
 * keyboard focus, and the nested helpers convert post modes, render null selections and pair the
 * two editors.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Interop;
using DevExpress.Utils;
using DevExpress.Xpf.Core.FilteringUI.Native;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Helpers;
using DevExpress.Xpf.Editors.Pickers.Native;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using DateEdit = DevExpress.Xpf.Editors.DateEdit;
using DevExpress.Mvvm.UI.Interactivity;
using PopupOpeningEventArgs = DevExpress.Xpf.Editors.OpenPopupEventArgs;
namespace DevExpress.Xpf.Core.FilteringUI {
    using Grid = System.Windows.Controls.Grid;

    /// <summary>
    /// Exposes the currently built editor to consumers through the explicit IBaseEditContainer
    /// members and notifies them when it is replaced.
    /// </summary>
    public class FilterValueEditor : Decorator, IBaseEditContainer {
        public static readonly DependencyProperty FilterModelProperty;
        public static readonly DependencyProperty ValueProperty;
        public static readonly DependencyProperty UniqueValueTemplateProperty;
        public static readonly DependencyProperty NullTextProperty;
        public static readonly DependencyProperty PopupTopAreaTemplateProperty;
        public static readonly DependencyProperty DateCalendarButtonTemplateProperty;
        public static readonly DependencyProperty EditSettingsProperty;

        /// <summary>
        /// Every property except Value is registered with UpdateEditor as its change callback.
        /// Setting Value therefore never rebuilds the editors; Value is only the source the editors
        /// bind to.
        /// </summary>
        static FilterValueEditor() {
            Type ownerType = typeof(FilterValueEditor);
            FilterModelProperty = DependencyProperty.Register("FilterModel", typeof(FilterModel), ownerType, new PropertyMetadata(null, UpdateEditor));
            ValueProperty = DependencyProperty.Register("Value", typeof(object), ownerType, new PropertyMetadata(null));
            UniqueValueTemplateProperty = DependencyProperty.Register("UniqueValueTemplate", typeof(DataTemplate), ownerType, new PropertyMetadata(null, UpdateEditor));
            NullTextProperty = DependencyProperty.Register("NullText", typeof(string), ownerType, new PropertyMetadata(null, UpdateEditor));
            PopupTopAreaTemplateProperty = DependencyProperty.Register("PopupTopAreaTemplate", typeof(ControlTemplate), typeof(FilterValueEditor), new PropertyMetadata(null, UpdateEditor));
            DateCalendarButtonTemplateProperty = DependencyProperty.Register("DateCalendarButtonTemplate", typeof(DataTemplate), typeof(FilterValueEditor), new PropertyMetadata(null, UpdateEditor));
            EditSettingsProperty = DependencyProperty.Register("EditSettings", typeof(EditSettingsInfo), typeof(FilterValueEditor), new PropertyMetadata(null, UpdateEditor));
            // Makes implicit theme style lookup use this type as its key.
            DefaultStyleKeyProperty.OverrideMetadata(ownerType, new FrameworkPropertyMetadata(ownerType));
        }

        static void UpdateEditor(object sender, DependencyPropertyChangedEventArgs args) {
            ((FilterValueEditor)sender).UpdateEditor();
        }

        /// <summary>
        /// Narrows the base Child to Grid. The getter returns null when the base child is not a
        /// Grid, and the attribute hides the property from designer property grids.
        /// </summary>
        [Browsable(false)]
        public new Grid Child {
            get { return base.Child as Grid; }
            set { base.Child = value; }
        }
        public FilterModel FilterModel {
            get { return (FilterModel)GetValue(FilterModelProperty); }
            set { this.SetValue(FilterModelProperty, value); }
        }
        public object Value {
            get { return GetValue(ValueProperty); }
            set { this.SetValue(ValueProperty, value); }
        }
        public DataTemplate UniqueValueTemplate {
            get { return (DataTemplate)GetValue(UniqueValueTemplateProperty); }
            set { this.SetValue(UniqueValueTemplateProperty, value); }
        }
        public string NullText {
            get { return (string)GetValue(NullTextProperty); }
            set { this.SetValue(NullTextProperty, value); }
        }
        public ControlTemplate PopupTopAreaTemplate {
            get { return (ControlTemplate)GetValue(PopupTopAreaTemplateProperty); }
            set { this.SetValue(PopupTopAreaTemplateProperty, value); }
        }
        public DataTemplate DateCalendarButtonTemplate {
            get { return (DataTemplate)GetValue(DateCalendarButtonTemplateProperty); }
            set { SetValue(DateCalendarButtonTemplateProperty, value); }
        }
        public EditSettingsInfo EditSettings {
            get { return (EditSettingsInfo)GetValue(EditSettingsProperty); }
            set { SetValue(EditSettingsProperty, value); }
        }

        /// <summary>
        /// Starts with no editors, so Editor and UniqueValuesComboBox return null until
        /// UpdateEditor first builds something.
        /// </summary>
        EditorsContainer container = new EditorsContainer(null, null);

        /// <summary>
        /// With FilterModel null, the child stays null and Child is cleared. Otherwise a fresh Grid
        /// is always built, so Child != child holds and EditorChanged is raised on every rebuild.
        /// </summary>
        void UpdateEditor() {
            Grid child = null;
            container = new EditorsContainer(null, null);
            if (FilterModel != null) {
                // User-defined settings yield one editor with no unique-values combo box. All
                // other cases go through CreateRulesEditors, which substitutes text settings when
                // Settings is absent.
                if (EditSettings != null && EditSettings.Settings != null && EditSettings.IsUserDefined)
                    container = new EditorsContainer((EditSettings.Settings.CreateEditor(EditorOptimizationMode.None) as BaseEdit), null);
                else
                    container = CreateRulesEditors(EditSettings?.Settings);

                var editor = container.Editor;
                var uniqueValuesComboBox = container.UniqueValuesComboBox;

                // One binding instance serves both editors, with this control's Value as the
                // source. The PropertyChanged trigger pushes each edit as it happens rather than
                // when focus leaves.
                var bindingEditValue = new Binding(FilterValueEditor.ValueProperty.Name) { UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged, Source = this };

                child = new Grid();
                // Neither child gets a row or column, so both share the Grid's single cell. The
                // combo is added first so the main editor is later in the children and sits above
                // it.
                if (uniqueValuesComboBox != null) {
                    BindingOperations.SetBinding(uniqueValuesComboBox, BaseEdit.EditValueProperty, bindingEditValue);
                    child.Children.Add(uniqueValuesComboBox);
                }
                BindingOperations.SetBinding(editor, BaseEdit.EditValueProperty, bindingEditValue);
                child.Children.Add(editor);
            }
            if(Child != child) {
                Child = child;
                RaiseEditorChanged();
            }
        }

        /// <summary>
        /// CreateRulesEditors throws NotSupportedException for any settings this returns true for:
        /// those the helper reports as unsupported, list-box settings and boolean settings.
        /// </summary>
        internal static bool IsUnsupportedEditSettings(BaseEditSettings editSettings) {
            return FilterModelHelper.IsUnsupportedEditSettings(editSettings) || FilterModelHelper.IsListBoxEditSettings(editSettings) || FilterModelHelper.IsBooleanEditSettings(editSettings);
        }

        /// <summary>
        /// Builds the main editor from the settings and, unless counts are turned off for a lookup
        /// editor, adds a unique-values combo box whose popup is opened from the main editor's
        /// drop-down button.
        /// </summary>
        EditorsContainer CreateRulesEditors(BaseEditSettings editSettings) {
            if(editSettings == null)
                editSettings = new TextEditSettings();
            if(IsUnsupportedEditSettings(editSettings))
                throw new NotSupportedException();
            // The factory creates an editor of the settings' type, but a plain TextEdit is swapped
            // for a ButtonEdit so it can carry the drop-down button added below. The result is
            // cast to ButtonEdit, so the factory must yield one.
            var mainEditor = (ButtonEdit)FilterRowCellEditor.CreateFilterRowCellEditor(EmptyDefaultEditorViewInfo.Instance, ColumnFilterMode.DisplayText, editSettings, () => {
                var newEditor = (IBaseEdit)EditorSettingsProvider.Default.CreateEditor(editSettings.GetType(), DevExpress.Xpf.Editors.Helpers.EditorOptimizationMode.None);
                if(newEditor.GetType() == typeof(DevExpress.Xpf.Editors.TextEdit))
                    newEditor = EditorSettingsProvider.Default.CreateEditor(typeof(ButtonEditSettings), DevExpress.Xpf.Editors.Helpers.EditorOptimizationMode.None);
                editSettings.ApplyToEdit(newEditor, false, EmptyDefaultEditorViewInfo.Instance);
                newEditor.ForceInitialize(false);
                return newEditor;
            }, false);
            // Left-aligns the content and shows NullText whenever the value is empty.
            mainEditor.HorizontalContentAlignment = HorizontalAlignment.Left;
            mainEditor.ShowNullText = true;
            mainEditor.NullText = NullText;

            // Ties the post mode to the editor's own EditMode. Standalone gives Delayed posting
            // using the registered default delay; any other mode, such as an in-place mode, posts
            // immediately.
            var binding = new Binding("EditMode") { Source = mainEditor, Converter = new PostModeConverter() };
            BindingOperations.SetBinding(mainEditor, BaseEdit.EditValuePostModeProperty, binding);
            // Resets the delay to the value registered in the property's default metadata.
            mainEditor.EditValuePostDelay = (int)BaseEdit.EditValuePostDelayProperty.DefaultMetadata.DefaultValue;

            // Lookup editors have StyleSettings cleared. Non-editable combo boxes that apply the
            // item template to the selected item get the wrapper selector, so an empty selection
            // shows NullText.
            if(mainEditor is LookUpEditBase) {
                mainEditor.StyleSettings = null;

                var comboBoxEdit = mainEditor as ComboBoxEdit;
                if(comboBoxEdit != null && comboBoxEdit.IsTextEditable == false && comboBoxEdit.ApplyItemTemplateToSelectedItem)
                    ComboBoxEditItemTemplateSelectorWrapper.WrapComboBox(comboBoxEdit);
                // ShowCounts overrides when set; when null the default depends on the editor type.
                // Trace with ShowCounts null and a ComboBoxEdit: the fallback is !(true) = false,
                // negated to true, so only the main editor is returned. With ShowCounts true, the
                // unique-values combo is added. Non-lookup editors always get it.
                if(!(FilterModel.ShowCounts ?? !(mainEditor is ComboBoxEdit)))
                    return new EditorsContainer(mainEditor);
            }
            // The combo renders no template of its own and acts only as a popup host. ValueMember
            // "Value" makes a picked item's Value member become the EditValue. It is kept out of
            // tab order and focus.
            var uniqueValuesComboBox = new ComboBoxEdit {
                ShowPopupIfItemsSourceEmpty = true,
                EditMode = EditMode.Standalone,
                ShowText = true,
                ApplyItemTemplateToSelectedItem = false,
                AllowUpdateTwoWayBoundPropertiesOnSynchronization = false,
                ValueMember = "Value",
                StyleSettings = new ComboBoxStyleSettings(),
                Template = null,
                ItemTemplate = UniqueValueTemplate,
                PopupTopAreaTemplate = PopupTopAreaTemplate,
                IsTabStop = false,
                FocusPopupOnOpen = true
            };
            {
                FocusHelper2.SetFocusable(uniqueValuesComboBox, false);
                // Items are loaded only when the popup opens and dropped again on close, together
                // with ResetFilterValues, so each opening requests the filter values afresh.
                uniqueValuesComboBox.PopupOpening += (_, __) => uniqueValuesComboBox.ItemsSource = FilterModel.FilterValues;
                uniqueValuesComboBox.PopupClosed += (_, e) => {
                    uniqueValuesComboBox.ItemsSource = null;
                    FilterModel.ResetFilterValues();
                    // After a normal close in the in-place active mode, the main editor's text is
                    // selected so typing replaces the picked value.
                    if(e.CloseMode == PopupCloseMode.Normal && mainEditor.EditMode == DevExpress.Xpf.Editors.EditMode.InplaceActive)
                        mainEditor.SelectAll();
                };
                // Replaces the editor's default button with a drop-down glyph whose command opens
                // the unique-values popup.
                mainEditor.AllowDefaultButton = false;
                mainEditor.Buttons.Add(new ButtonInfo { GlyphKind = GlyphKind.DropDown, Command = uniqueValuesComboBox.OpenPopupCommand });
                Interaction.GetBehaviors(uniqueValuesComboBox).Add(new ExcelColumnFilterComboBoxFocusBehavior(mainEditor));
            }
            // A DateEdit keeps its own calendar popup through a toggle button inserted first and
            // marked default. Every other editor gets the behavior that redirects its popup
            // opening and popup keys to the combo.
            if(mainEditor is DateEdit dateEdit) {
                dateEdit.Buttons.Insert(0, new ButtonInfo { GlyphKind = GlyphKind.Regular, ButtonKind = ButtonKind.Toggle, IsDefaultButton = true, Command = dateEdit.OpenPopupCommand, ContentTemplate = DateCalendarButtonTemplate });
            } else
                Interaction.GetBehaviors(mainEditor).Add(new ExcelColumnFilterPreventShowPopupBehavior(uniqueValuesComboBox));
            return new EditorsContainer(mainEditor, uniqueValuesComboBox);
        }

        /// <summary>
        /// Returns null until UpdateEditor builds an editor, and also after a rebuild with
        /// FilterModel null.
        /// </summary>
        internal IBaseEdit Editor { get { return container.Editor; } }
        internal ComboBoxEdit UniqueValuesComboBox { get { return container.UniqueValuesComboBox; } }

        IBaseEdit IBaseEditContainer.Editor {
            get { return Editor; }
        }

        /// <summary>
        /// Kept private and exposed only through the explicit interface event. RaiseEditorChanged
        /// is its only invoker.
        /// </summary>
        event EventHandler EditorChanged;
        event EventHandler IBaseEditContainer.EditorChanged {
            add { EditorChanged += value; }
            remove { EditorChanged -= value; }
        }
        void RaiseEditorChanged() {
            if(EditorChanged != null)
                EditorChanged(this, new EventArgs());
        }

        /// <summary>
        /// Sends every request to open the main editor's popup to the unique-values combo instead.
        /// PopupOpening is hooked only when the editor is a PopupBaseEdit, but popup keys are
        /// handled for any ButtonEdit.
        /// </summary>
        internal class ExcelColumnFilterPreventShowPopupBehavior : Behavior<ButtonEdit> {
            readonly ComboBoxEdit UniqueValuesComboBox;
            public ExcelColumnFilterPreventShowPopupBehavior(ComboBoxEdit uniqueValuesComboBox) {
                Guard.ArgumentNotNull(uniqueValuesComboBox, "uniqueValuesComboBox");
                UniqueValuesComboBox = uniqueValuesComboBox;
            }
            protected override void OnAttached() {
                base.OnAttached();
                AssociatedObject.PreviewKeyDown += AssociatedObject_PreviewKeyDown;
                if(AssociatedObject is PopupBaseEdit) {
                    ((PopupBaseEdit)AssociatedObject).PopupOpening += ExcelColumnFilterPreventShowPopupBehavior_PopupOpening;
                }
            }

            /// <summary>
            /// Cancels and handles the editor's own popup, then opens the combo's popup in its
            /// place.
            /// </summary>
            void ExcelColumnFilterPreventShowPopupBehavior_PopupOpening(object sender, PopupOpeningEventArgs e) {
                e.Handled = true;
                e.Cancel = true;
                UniqueValuesComboBox.ShowPopup();
            }

            protected override void OnDetaching() {
                base.OnDetaching();
                AssociatedObject.PreviewKeyDown -= AssociatedObject_PreviewKeyDown;
                if(AssociatedObject is PopupBaseEdit) {
                    ((PopupBaseEdit)AssociatedObject).PopupOpening -= ExcelColumnFilterPreventShowPopupBehavior_PopupOpening;
                }
            }
            /// <summary>
            /// Marks the key handled before showing the combo popup, so the editor does not also
            /// process the key.
            /// </summary>
            void AssociatedObject_PreviewKeyDown(object sender, KeyEventArgs e) {
                if (IsShowPopupKey(e.GetKey(), e.GetKeyboardModifiers())) {
                    e.Handled = true;
                    UniqueValuesComboBox.ShowPopup();
                }
            }
            /// <summary>
            /// Matches Down with Alt, or F4 with no modifiers.
            /// </summary>
            static bool IsShowPopupKey(Key key, ModifierKeys modifiers) {
                return key == Key.Down && modifiers.IsAltPressed() || key == Key.F4 && modifiers.NoModifiers();
            }
        }

        /// <summary>
        /// Keeps focus consistent between the combo's popup and the filter editor. While the popup
        /// is open, focus leaving its content cancels the popup. When the popup closes, focus
        /// returns to the filter editor.
        /// </summary>
        internal class ExcelColumnFilterComboBoxFocusBehavior : Behavior<ComboBoxEdit> {
            readonly ButtonEdit FilterEditor;
            public ExcelColumnFilterComboBoxFocusBehavior(ButtonEdit filterEditor) {
                Guard.ArgumentNotNull(filterEditor, "filterEditor");
                FilterEditor = filterEditor;
            }
            protected override void OnAttached() {
                base.OnAttached();
                AssociatedObject.PopupClosed += AssociatedObject_PopupClosed;
                AssociatedObject.PopupOpened += AssociatedObject_PopupOpened;
                AssociatedObject.PopupClosing += AssociatedObject_PopupClosing;
            }
            void AssociatedObject_PopupOpened(object sender, RoutedEventArgs e) {
                // The focus handler is attached on each opening and detached in PopupClosing, so
                // handlers do not pile up across openings as long as each open is followed by a
                // close.
                UIElement popup = AssociatedObject.GetPopup().Child;
                popup.IsKeyboardFocusWithinChanged += Popup_IsKeyboardFocusWithinChanged;
            }
            void Popup_IsKeyboardFocusWithinChanged(object sender, DependencyPropertyChangedEventArgs e) {
                // Only the loss of keyboard focus matters; gaining focus is ignored.
                if((bool)e.NewValue)
                    return;
                if(AssociatedObject.IsPopupOpen)
                    AssociatedObject.CancelPopup();
            }
            protected override void OnDetaching() {
                AssociatedObject.PopupClosed -= AssociatedObject_PopupClosed;
                AssociatedObject.PopupOpened -= AssociatedObject_PopupOpened;
                AssociatedObject.PopupClosing -= AssociatedObject_PopupClosing;
                base.OnDetaching();
            }
            void AssociatedObject_PopupClosing(object sender, ClosePopupEventArgs e) {
                AssociatedObject.GetPopup().Child.IsKeyboardFocusWithinChanged -= Popup_IsKeyboardFocusWithinChanged;
            }
            void RestoreFocus() {
                FilterEditor.Focus();
            }

            void AssociatedObject_PopupClosed(object sender, ClosePopupEventArgs e) {
                 RestoreFocus();
            }
        }

        /// <summary>
        /// Maps EditMode to PostMode for the one-way binding in CreateRulesEditors. A non-EditMode
        /// input yields Immediate. ConvertBack is not supported.
        /// </summary>
        class PostModeConverter : IValueConverter {
            #region IValueConverter Members
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
                return (value is EditMode) && ((EditMode)value) == EditMode.Standalone ? PostMode.Delayed : PostMode.Immediate;
            }
            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
                throw new NotSupportedException();
            }
            #endregion
        }

        /// <summary>
        /// Shows a null item as the owning editor's null text and delegates every other item to the
        /// combo's original template or selector.
        /// </summary>
        class ComboBoxEditItemTemplateSelectorWrapper : DataTemplateSelector {
            readonly DataTemplate ItemTemplate;
            readonly DataTemplateSelector ItemTemplateSelector;
            readonly DataTemplate NullValueTemplate;

            /// <summary>
            /// Captures the combo's original template and selector so SelectTemplate can still use
            /// them after WrapComboBox clears ItemTemplate.
            /// </summary>
            ComboBoxEditItemTemplateSelectorWrapper(DataTemplate ownerItemTemplate, DataTemplateSelector ownerItemTemplateSelector) {
                ItemTemplate = ownerItemTemplate;
                ItemTemplateSelector = ownerItemTemplateSelector;
                NullValueTemplate = CreateNullValueTemplate();
            }
            static DataTemplate CreateNullValueTemplate() {
                var result = new DataTemplate();
                var textBlockFactory = new FrameworkElementFactory(typeof(TextBlock));
                // The path starts at the OwnerEdit attached property of the TextBlock itself,
                // reached through RelativeSource Self, and then reads the named property of that
                // owning editor.
                Func<DependencyProperty, Binding> createBinding = p => new Binding() { Path = new PropertyPath("(0)." + p.Name, BaseEdit.OwnerEditProperty), RelativeSource = new RelativeSource(RelativeSourceMode.Self) };
                textBlockFactory.SetBinding(TextBlock.TextProperty, createBinding(BaseEdit.NullTextProperty));
                textBlockFactory.SetBinding(TextBlock.ForegroundProperty, createBinding(TextEditBase.NullTextForegroundProperty));
                result.VisualTree = textBlockFactory;
                return result;
            }
            /// <summary>
            /// A null item gets the null-text template. Otherwise the captured ItemTemplate wins,
            /// then the captured selector; if neither exists, null is returned.
            /// </summary>
            public override DataTemplate SelectTemplate(object item, DependencyObject container) {
                if (item == null)
                    return NullValueTemplate;
                return ItemTemplate ?? ItemTemplateSelector?.SelectTemplate(item, container);
            }

            public static void WrapComboBox(ComboBoxEdit comboBoxEdit) {
                // The original template is stored in the wrapper first and only then cleared from
                // the combo, so the wrapper alone supplies item templates.
                comboBoxEdit.ItemTemplateSelector = new ComboBoxEditItemTemplateSelectorWrapper(comboBoxEdit.ItemTemplate, comboBoxEdit.ItemTemplateSelector);
                comboBoxEdit.ItemTemplate = null;
            }
        }

        /// <summary>
        /// Pairs the main editor with its optional unique-values combo box. The combo is null for
        /// user-defined settings and for lookup editors with counts turned off.
        /// </summary>
        class EditorsContainer {
            public BaseEdit Editor { get; }
            public ComboBoxEdit UniqueValuesComboBox { get; }

            public EditorsContainer(BaseEdit editor, ComboBoxEdit uniqueValuesComboBox = null) {
                Editor = editor;
                UniqueValuesComboBox = uniqueValuesComboBox;
            }
        }
    }

}
