namespace Tortevio.ColumnStyles {
    #region using
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Reflection;
    using System.Windows.Forms;
    #endregion
    /// <summary>
    /// ComboBoxColumn is a databound DataGrid DataGridColumnStyle class that hosts a ComboBox control.
    /// It has the following features:
    /// - Can be permanently visible (always shows a combobox)
    /// - Can have customized colors
    /// - Has full support for refreshing filtered comboboxes
    /// - Can prevent the edit of data and cell/numeric status of data based on whether the column and it's parent table is read-only
    /// - Can set the contents to null
    /// - Shows customisable edit/read-only arrow image as appropriate
    /// - Functions as normal in the parent row type
    /// - Handles resizing of it's column (width) or row (height)
    /// - Handles small margins on sides/top/bottom or whole cell depending on setting
    /// - Can run as three types of combobox (DropDown, DropDownList, or Simple)
    /// </summary>
    public class ComboBoxColumn : DataGridColumnStyle {
        /// <summary>
        /// Internal representation of the combobox itself
        /// </summary>
        private DataGridComboBox comboBox;
        /// <summary>
        /// BackColor for display
        /// </summary>
        private Color backColor;
        /// <summary>
        /// ForeColor for display
        /// </summary>
        private Color foreColor;
        /// <summary>
        /// BackColor when in an edit state
        /// </summary>
        private Color activeBackColor;
        /// <summary>
        /// ForeColor when in an edit state
        /// </summary>
        private Color activeForeColor;
        /// <summary>
        /// Stores whether the control is always visible, or only visible when in an edit state
        /// </summary>
        private bool alwaysVisible = true;
        /// <summary>
        /// Stores whether the combobox is currently being edited/hosted by child combobox
        /// </summary>
        private bool isEditing = false;
        /// <summary>
        /// Internal cache to store whether the changed state has been cached by the control
        /// </summary>
        private bool isChanged = false;
        /// <summary>
        /// Cache for the value of the control prior to edit beginning
        /// </summary>
        private object originalValue = null;
        /// <summary>
        /// Determines if it shows margins round the control
        /// </summary>
        private bool showCellMargins = true;
        /// <summary>
        /// Determines whether or not the combobox is shown disabled when the column is readonly
        /// </summary>
        private bool disabledWhenReadOnly = true;
        /// <summary>
        /// X offset extra marign from border when showing arrow and cellmargins
        /// </summary>
        private int marginX = 2;
        /// <summary>
        /// Y offset extra marign from border when showing arrow and cellmargins
        /// </summary>
        private int marginY = 1;
        /// <summary>
        /// Determines whether or not the scrolling follows standard DataGrid scrolling (false) or
        /// smoothes out the scrolling (true)
        /// </summary>
        private bool smoothScrolling = true;
        /// <summary>
        /// Determine whether the control is shown in the parent row section of the datagrid
        /// </summary>
        private bool visibleInParentRow = true;
        /// <summary>
        /// Determines whether the colors in the cell are the TableStyle Colors or the user settable colors
        /// </summary>
        private bool usingTableStyleColors = false;
        /// <summary>
        /// Determines whether the background color fills the entire cell or just region with the combobox
        /// </summary>
        private bool fillCellWithBackColor = false;
        /// <summary>
        /// Cache for data source of the underlying combobox
        /// </summary>
        private object dataSource = null;
        /// <summary>
        /// Default and backing for StringTrimming property of the drawn text
        /// </summary>
        private StringTrimming stringTrimming = StringTrimming.None;
        /// <summary>
        /// Create a Combobox DataGridColumn
        /// </summary>
        public ComboBoxColumn() {
            // We check that the license is relevant
            Tortevio.ColumnStyles.S1.Licenser.Enforce(this);

            // We initialise our internals
            comboBox = new DataGridComboBox();
            // We set some defaults
            comboBox.BackColor = Color.FromKnownColor(KnownColor.Window);
            comboBox.ForeColor = Color.FromKnownColor(KnownColor.WindowText);
            comboBox.Visible = false;
            comboBox.TabStop = true;
            comboBox.Sorted = false;

            // We setup our color caches
            backColor = comboBox.BackColor;
            foreColor = comboBox.ForeColor;
            activeBackColor = comboBox.BackColor;
            activeForeColor = comboBox.ForeColor;
            // We setup our event handlers for underlying combobox events that we are interested in
            comboBox.VisibleChanged += new EventHandler(this.Inner_VisibleChanged);
            comboBox.SelectionChangeCommitted += new EventHandler(this.Inner_SelectionChangeCommitted);
            comboBox.TextChanged += new EventHandler(this.Inner_TextChanged);
            comboBox.SelectedIndexChanged += new EventHandler(this.Inner_SelectedIndexChanged);
            // We setup our event handlers for DataGridClumn events that we are interested in
            ReadOnlyChanged += new EventHandler(this.colorDetailsChanged);
            NullTextChanged += new EventHandler(this.colorDetailsChanged);
            FontChanged += new EventHandler(this.colorDetailsChanged);
            MappingNameChanged += new EventHandler(this.colorDetailsChanged);
            comboBox.ItemChanged += new EventHandler(this.Inner_ItemChanged);
            // We setup our datasource cache
            dataSource = comboBox.DataSource;
        }
        /// <summary>
        /// Determines StringTrimming for the text drawn
        /// </summary>
        [Category("ComboBox"), Description("Specifies how to trim characters from a string that does not completely fit into a layout shape.")]
        public StringTrimming StringTrimming {
            get {
                return stringTrimming;
            }
            set {
                stringTrimming = value;
                invalidateView();
            }
        }

        /// <summary>
        /// Gets or sets the shortcut menu associated with the combo box
        /// </summary>
        [Category("ComboBox"), Description("Gets or sets the shortcut menu associated with the combo box")]
        public ContextMenu ContextMenu {
            get {
                return comboBox.ContextMenu;
            }
            set {
                comboBox.ContextMenu = value;
            }
        }

        /// <summary>
        /// Gets or sets the width of the of the drop-down portion of a combo box
        /// </summary>
        [Category("ComboBox"), Description("Gets or sets the width of the of the drop-down portion of a combo box")]
        public int DropDownWidth {
            get {
                return comboBox.DropDownWidth;
            }
            set {
                // The combo is hidden before its drop-down width changes, so an open editor does
                // not show at the old layout.
                comboBox.Visible = false;
                comboBox.DropDownWidth = value;
                invalidateView();
            }
        }

        /// <summary>
        /// Determine whether the edit portion supports autocompletion or not, applies only when DropDownStyle is DropDown
        /// </summary>
        [Category("ComboBox"), Description("Determine whether the edit portion supports autocompletion or not, applies only when DropDownStyle is DropDown")]
        public bool AutoComplete {
            get {
                return comboBox.AutoComplete;
            }
            set {
                comboBox.AutoComplete = value;
                invalidateView();
            }
        }

        /// <summary>
        /// Determines whether the edit portion modifies the case of characters as they are typed
        /// and also the case of the characters in the list portion
        /// </summary>
        [Category("ComboBox"), Description("Determines whether the edit portion modifies the case of characters as they are typed and also the case of the characters in the list portion")]
        public CharacterCasing CharacterCasing {
            get {
                return comboBox.CharacterCasing;
            }
            set {
                comboBox.CharacterCasing = value;
                invalidateView();
            }
        }

        /// <summary>
        /// Determine whether the control is shown in the parent row section of the datagrid, only
        /// applies if AlwaysVisible=true
        /// </summary>
        [Category("ComboBox"), Description("Determine whether the control is shown in the parent row section of the datagrid, only applies if AlwaysVisible=true")]
        public bool VisibleInParentRow {
            get {
                return visibleInParentRow;
            }
            set {
                visibleInParentRow = value;
                invalidateView();
            }
        }

        /// <summary>
        /// Determines whether or not the combobox is show disabled when the column is readonly
        /// </summary>
        [Category("ComboBox"), Description("Determines whether or not the combobox is show disabled when the column is readonly")]
        public bool DisabledWhenReadOnly {
            get {
                return disabledWhenReadOnly;
            }
            set {
                disabledWhenReadOnly = value;
                invalidateView();
            }
        }

        /// <summary>
        /// Determines whether or not the scrolling follows standard DataGrid scrolling (false) or
        /// smoothes out the scrolling (true default)
        /// </summary>
        [Category("ComboBox"), Description("Determines whether or not the scrolling follows standard DataGrid scrolling (false) or smoothes out the scrolling (true default)")]
        public bool SmoothScrolling {
            get {
                return smoothScrolling;
            }
            set {
                smoothScrolling = value;
            }
        }

        /// <summary>
        /// The background color used to display the face of the control
        /// </summary>
        [Category("ComboBox"), Description("The background color used to display the face of the control")]
        public Color BackColor {
            get {
                return backColor;
            }
            set {
                backColor = value;
                invalidateView();
            }
        }

        /// <summary>
        /// The foreground color used to display text on the control
        /// </summary>
        [Category("ComboBox"), Description("The foreground color used to display text on the control")]
        public Color ForeColor {
            get {
                return foreColor;
            }
            set {
                foreColor = value;
                invalidateView();
            }
        }

        /// <summary>
        /// The background color when the control has the focus
        /// </summary>
        [Category("ComboBox"), Description("The background color when the control has the focus")]
        public Color ActiveBackColor {
            get {
                return activeBackColor;
            }
            set {
                activeBackColor = value;
                invalidateView();
            }
        }

        /// <summary>
        /// The foreground color when the control has the focus
        /// </summary>
        [Category("ComboBox"), Description("The foreground color when the control has the focus")]
        public Color ActiveForeColor {
            get {
                return activeForeColor;
            }
            set {
                activeForeColor = value;
                invalidateView();
            }
        }

        /// <summary>
        /// Determine whether the control is always visible, or only visible when the cell is the
        /// current cell
        /// </summary>
        [Category("ComboBox"), Description("Determine whether the control is always visible, or only visible when the cell is the current cell")]
        public bool AlwaysVisible {
            get {
                return alwaysVisible;
            }
            set {
                alwaysVisible = value;
                invalidateView();
            }
        }

        /// <summary>
        /// The maximum number of entries to display in the drop down list
        /// </summary>
        [Category("ComboBox"), Description("The maximum number of entries to display in the drop down list")]
        public int MaxDropDownItems {
            get {
                return comboBox.MaxDropDownItems;
            }
            set {
                comboBox.MaxDropDownItems = value;
            }
        }

        /// <summary>
        /// Specifies the maximum number of characters that can be entered into the combo box
        /// </summary>
        [Category("ComboBox"), Description("Specifies the maximum number of characters that can be entered into the combo box")]
        public int MaxLength {
            get {
                return comboBox.MaxLength;
            }
            set {
                comboBox.MaxLength = value;
            }
        }

        /// <summary>
        /// Indicates the list that this control will use to get it's items
        /// </summary>
        [Category("ComboBox"), Description("Indicates the list that this control will use to get it's items"), TypeConverter("System.Windows.Forms.Design.DataSourceConverter, System.Design")]
        public object DataSource {
            get {
                return dataSource;
            }
            set {
                dataSource = value;
                // The unfiltered list is kept in a field because Edit replaces the combo's
                // DataSource with the ListFilter result on every edit.
                comboBox.DataSource = value;
                invalidateView();
            }
        }

        /// <summary>
        /// Indicates the property to display for the items in the control
        /// </summary>
        [Category("ComboBox"), Description("Indicates the property to display for the items in the control"), TypeConverter("System.Windows.Forms.Design.DataMemberFieldConverter, System.Design"), System.ComponentModel.Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor,System.Drawing")]
        public string DisplayMember {
            get {
                return comboBox.DisplayMember;
            }
            set {
                comboBox.DisplayMember = value;
                invalidateView();
            }
        }

        /// <summary>
        /// Indicates the property to use as the actual value for the items in the control
        /// </summary>
        [Category("ComboBox"), Description("Indicates the property to use as the actual value for the items in the control"), System.ComponentModel.Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor,System.Drawing")]
        public string ValueMember {
            get {
                return comboBox.ValueMember;
            }
            set {
                comboBox.ValueMember = value;
                invalidateView();
            }
        }

        /// <summary>
        /// Controls the appearance and functionality of the combo box
        /// </summary>
        [Category("ComboBox"), Description("Controls the appearance and functionality of the combo box")]
        public ComboBoxStyle DropDownStyle {
            get {
                return comboBox.DropDownStyle;
            }
            set {
                comboBox.DropDownStyle = value;
                invalidateView();
            }
        }

        /// <summary>
        /// Shows a small margin round the control when true, when false the control fills the entire cell
        /// </summary>
        [Category("ComboBox"), Description("Shows a small margin round the control when true, when false the control fills the entire cell")]
        public bool ShowCellMargins {
            get {
                return showCellMargins;
            }
            set {
                showCellMargins = value;
                invalidateView();
            }
        }

        /// <summary>
        /// Determines whether the colors in the cell are the TableStyle Colors or the user settable Colors
        /// </summary>
        [Category("ComboBox"), Description("Determines whether the colors in the cell are the TableStyle Colors or the user settable Colors")]
        public bool UsingTableStyleColors {
            get {
                return usingTableStyleColors;
            }
            set {
                usingTableStyleColors = value;
                invalidateView();
            }
        }

        /// <summary>
        /// Determines whether to fill the entire cell with the selected BackColor color
        /// </summary>
        [Category("Cell"), Description("Determines whether to fill the entire cell with the selected BackColor color")]
        public bool FillCellWithBackColor {
            get {
                return fillCellWithBackColor;
            }
            set {
                fillCellWithBackColor = value;
                invalidateView();
            }
        }

        /// <summary>
        /// Called when the combobox has its item changed (eg text box updated)
        /// </summary>
        /// <param name="sender">The combo itself</param>
        /// <param name="e">The event args describing the event type</param>
        private void Inner_ItemChanged(object sender, EventArgs e) {
            // The first change in an edit tells the grid that editing has begun. isChanged makes
            // sure ColumnStartedEditing is called only once per edit.
            if (isEditing && !isChanged) {
                isChanged = true;
                ColumnStartedEditing(comboBox);
            }
        }

        /// <summary>
        /// Called when the combobox has its visible state changed
        /// </summary>
        /// <param name="sender">The combo itself</param>
        /// <param name="e">The event args describing the event type</param>
        private void Inner_VisibleChanged(object sender, EventArgs e) {
            // This handler reads the visibility but does nothing with it.
            var control = (Control)sender;
            var visible = control.Visible;
        }

        /// <summary>
        /// Called internally by the default mechanism to cause the combobox to hide
        /// </summary>
        /// <param name="sender">The combo itself</param>
        /// <param name="e">The event args describing the event type</param>
        private void OnDataGridScroll(object sender, EventArgs e) {
            // We hide the combobox on parent datagrid scroll - bugfix
            comboBox.Visible = false;
            // The combo is hidden on scroll because it is a hosted control placed at fixed
            // coordinates and would not move with the grid.
            Tortevio.ColumnStyles.S1.SmoothScroller.StartScrolling();
        }

        /// <summary>
        /// Called when the combobox has its selection committed (eg commit changes)
        /// </summary>
        /// <param name="sender">The combo itself</param>
        /// <param name="e">The event args describing the event type</param>
        private void Inner_SelectionChangeCommitted(object sender, EventArgs e) {
            // Changes made while no edit is open, such as filling the list or resetting it from
            // code, are ignored.
            if (isEditing) { // If we aren't in an edit state, don't do anything
                               // But if we are, flag that we have been changed and refocus onto the control
                if (!isChanged) {
                    isChanged = true;
                    ColumnStartedEditing(comboBox);
                }

                // We need to refocus on the control if it was selected by the user
                comboBox.Focus();
            }
        }

        /// <summary>
        /// Called when the combobox has its selected index changed
        /// </summary>
        /// <param name="sender">The combo itself</param>
        /// <param name="e">The event args describing the event type</param>
        private void Inner_SelectedIndexChanged(object sender, EventArgs e) {
            if (isEditing) { // If we aren't currently in an edit state, don't do anything
                               // But if we are, call our internal event
                if (isChanged) {
                    // The event fires only after the user has changed something, so programmatic
                    // selection during Edit does not raise it. The first argument passed is the
                    // value from before the edit.
                    OnSelectedIndexChanged(originalValue, comboBox.SelectedItem);
                }
            }
        }

        /// <summary>
        /// Called when the combobox has its text changed
        /// </summary>
        /// <param name="sender">The combo itself</param>
        /// <param name="e">The event args describing the event type</param>
        private void Inner_TextChanged(object sender, EventArgs e) {
            // Programmatic changes to Text in Edit happen before isEditing is set, so they do not
            // count as user edits.
            if (isEditing) { // If we aren't currently in an edit state, ignore it
                               // If we are in an edit state, flag as changed and refocus on the combobox
                if (!isChanged) {
                    isChanged = true;
                    ColumnStartedEditing(comboBox);
                    comboBox.Focus();
                    comboBox.SelectionStart = 2000;
                }
            }
        }

        /// <summary>
        /// Hides the combobox from view when the focus moves away from it such as the user scrolling,
        /// another control being selected, the form loosing focus and so on
        /// </summary>
        [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override void ConcedeFocus() {
            // A changed combo stays placed, so Commit can still read its value. An unchanged one
            // is moved out of view and the edit ends.
            if (!isChanged) { // If we have been changed, ignore the event
                // Otherwise hide it from view
                comboBox.Bounds = Rectangle.Empty;
                isEditing = false;
            }
        }

        /// <summary>
        /// Called when the editing of the column is aborted by the user, performs a rollback to cached
        /// values
        /// </summary>
        /// <param name="rowNum">The row number being aborted</param>
        [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override void Abort(int rowNum) {
            // Reset our combo's contents (rollback to cached value)
            if (comboBox.SelectedIndex >= 0 && comboBox.ValueMember != string.Empty) {
                comboBox.SelectedValue = originalValue;
            } else {
                comboBox.Text = originalValue.ToString();
            }

            // Make the combobox invisible to the user - hand back to default
            comboBox.Bounds = Rectangle.Empty;

            // Make sure we aren't left in a weird state
            isChanged = false;
            isEditing = false;
        }

        /// <summary>
        /// Called on commit or abort action when in an edit state
        /// </summary>
        /// <param name="source">The CurrencyManager to update</param>
        /// <param name="rowNum">The row number being updated</param>
        /// <returns>Whether or not value is successfully committed</returns>
        [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override bool Commit(CurrencyManager source, int rowNum) { // control, source, rownum
            // If necessary, close our dropdown
            if (comboBox.DroppedDown) {
                // The drop-down is closed before the combo is moved out of view, so the list does
                // not stay open detached from the cell.
                comboBox.DroppedDown = false;
            }

            // We hide the combo off control
            comboBox.Bounds = Rectangle.Empty;

            // If we haven't made a change, treat as commmitted anyway
            if (!isChanged) {
                isEditing = false;
                return true;
            }

            // Otherwise we storing the current value of the control in our value var
            object value = null;

            // We determine whether we are repeating the commit
            bool retry = true;

            // We initialise our events in case we trigger them
            BeforeCommitEventArgs beforeArgs = default;
            CommitFailedEventArgs failedArgs = default;

            // We check whether the combobox has a value member and if we have chosen an item
            // Meaning that we haven't typed in a value (either DropDownList or DropDown selecting str)
            if (comboBox.SelectedIndex >= 0 && comboBox.ValueMember != string.Empty) {
                value = comboBox.SelectedValue;
            } else { // Otherwise, we have typed in a string, so we try to find it and commit it
                value = comboBox.Text;

                try {
                    // We locate the string
                    int index = comboBox.FindStringExact(value.ToString());

                    // If it returns an invalid index, it isn't found in the list, otherwise set our selected member
                    if (index != -1) {
                        comboBox.SelectedIndex = index;
                        // And select the actual value of the string we have selected, so it is correct databinding wise
                        value = comboBox.SelectedValue;
                    } else {
                        // Otherwise, the index is invalid, and the item isn't found
                        var notFoundArgs = new DisplayMemberNotFoundEventArgs(value);
                        OnDisplayMemberNotFound(this, notFoundArgs);

                        // If the user cancelled the commit, we need to rollback to the previous value
                        if (notFoundArgs.Cancel) {
                            comboBox.Text = originalValue.ToString();

                            // Make sure we hide the combo
                            isEditing = false;
                            isChanged = false;
                            return true;
                        }
                    }
                } catch
                {
                    // We ignore exceptions because we are still processing, the lookup, as
                    // long as we have a value, that's the main thing right now
                }
            }

            // We loop until we don't need to retry the commit (recommit due to failed/user error)
            while (retry) {
                try {
                    // If we had failed due to an exception, the user may have changed the
                    // proposed value, so by recommiting we use the new value
                    if (failedArgs != null) {
                        // On a retry, the value a CommitFailed handler proposed replaces the
                        // original one.
                        value = failedArgs.ProposedValue;
                    }

                    // If we have chosen null, replace with DBNull which relational databases understand
                    if (NullText.Equals(value)) {
                        value = Convert.DBNull;
                    }

                    // We get our row
                    object currentRow = source.Current;

                    // We get our value
                    object previousValue = GetColumnValueAtRow(source, rowNum);

                    // Our event trigger
                    beforeArgs = new BeforeCommitEventArgs(currentRow, previousValue, value, rowNum);
                    // BeforeCommit can cancel the write or change ProposedValue, and whatever it
                    // leaves in ProposedValue is what gets written.
                    OnBeforeCommit(this, beforeArgs);

                    // If we are allowed to commit, do so
                    if (!beforeArgs.Cancel) {
                        // Push the value into the binding
                        SetColumnValueAtRow(source, rowNum, beforeArgs.ProposedValue);
                        // AfterCommit runs only when the write did not throw.
                        OnAfterCommit(this, currentRow, previousValue, rowNum);
                    }

                    // Don't repeat the loop unless an exception was raised
                    retry = false;
                } catch (Exception ex) {
                    // This should happen in most cases, as most bindings will NOT accept
                    // nulls, dbnull only exception here would be if user has disabled nulls on
                    // the combobox and for some reason we ended up with it stored We fire an
                    // event so user can update with new value
                    // Then we repeat the commit if the user asks for it
                    object failedRow = source.Current;
                    object failedValue = GetColumnValueAtRow(source, rowNum);

                    // We fire the event, allowing the user to change the default proposed value
                    failedArgs = new CommitFailedEventArgs(failedRow, failedValue, beforeArgs.ProposedValue, ex, rowNum);
                    OnCommitFailed(this, failedArgs);

                    // We check if they wish to retry, or ignore the exception and just
                    // rollback to the cached value
                    retry = failedArgs.Retry;
                    if (!failedArgs.Retry) {
                        // Rewind to the old value
                        if (comboBox.SelectedIndex >= 0 && comboBox.ValueMember != string.Empty) {
                            comboBox.SelectedValue = originalValue;
                        } else {
                            comboBox.Text = originalValue.ToString();
                        }

                        // Make sure we hide the combo
                        isEditing = false;
                        isChanged = false;
                    }
                }
            }

            // Indicate we are now committed - for next edit
            isEditing = false;
            isChanged = false;
            // True is always returned, so the grid never keeps the cell in edit because of this
            // column.
            return true;
        }

        /// <summary>
        /// Called when the column is asked to go into edit mode, build off the control populated
        /// appropriately
        /// </summary>
        /// <param name="source">The CurrencyManager involved</param>
        /// <param name="rowNum">The row we are starting to edit</param>
        /// <param name="bounds">Where on the DataGrid the control is to be shown</param>
        /// <param name="readOnly">Whether it is readonly</param>
        /// <param name="instantText">Something the user has typed in while in edit mode</param>
        /// <param name="cellIsVisible">Whether the cell is visible for edit</param>
        [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible) {
            // Either read-only flag stops the editor from opening, so no value can be typed into a
            // read-only cell.
            if (readOnly || ReadOnly) { // If the column is flagged as read only, ignore the call - fixes bug where it would
                return; // type over a readonly value and cause error
            }

            if (source.Current is DataRowView) {
                DataRowView rowView = (DataRowView)source.Current;
                DataRow row = rowView.Row;

                // Check that the column isn't readonly, if so, return
                if (row.Table.Columns[MappingName].ReadOnly) {
                    // A read-only DataColumn in the bound table also blocks editing. MappingName
                    // must name a column in that table.
                    return; // This is a datatable readonly event
                }

                // Check if the row has an error, which will show the little red error arrow,
                // this will need to be accounted for
                if (row.HasErrors) {
                    DataColumn[] errorColumns = row.GetColumnsInError();

                    foreach (DataColumn column in errorColumns) {
                        // The column name is compared with the mapping name ignoring case.
                        if (column.ColumnName.ToUpper() == MappingName.ToUpper()) {
                            if (comboBox.RightToLeft == RightToLeft.No) {
                                // When the column has an error, the grid draws its error icon
                                // there. Reading left to right, the editor moves 16 pixels right
                                // and becomes 17 narrower. Reading right to left, only the width
                                // shrinks by 16.
                                bounds.X += 16;
                                bounds.Width -= 17;
                            } else {
                                bounds.Width -= 16;
                            }
                        }
                    }
                }
            }

            // If we aren't in an edit state, set our colors and raise our event
            if (!isEditing) {
                Color cellForeColor;
                Color cellBackColor;

                // If we are using the TableStyle Colors for drawing the column, get those
                // Otherwise use the users
                if (usingTableStyleColors) {
                    cellForeColor = DataGridTableStyle.ForeColor;

                    // Odd rows use AlternatingBackColor, the same striping rule that Paint uses.
                    if (rowNum % 2 != 0) {
                        cellBackColor = DataGridTableStyle.AlternatingBackColor;
                    } else {
                        cellBackColor = DataGridTableStyle.BackColor;
                    }
                } else {
                    cellBackColor = activeBackColor;
                    cellForeColor = activeForeColor;
                }

                // Call our event that lets the user set the colors (finally!)
                object current = source.Current;
                object currentValue = GetColumnValueAtRow(source, rowNum);
                CellEditEventArgs editArgs = new CellEditEventArgs(current, currentValue, rowNum, false, cellForeColor, cellBackColor);// We push out the cell mode - false = edit, then set the colors
                OnCellEdit(this, editArgs);

                // If the edit has been cancelled, return
                if (editArgs.ReadOnly) {
                    comboBox.Focus();
                    return;
                }

                // Otherwise, push the values of the colors
                comboBox.ForeColor = editArgs.ControlForeColor;
                comboBox.BackColor = editArgs.ControlBackColor;
            }

            // We suspend our layout so we can work out the filtering
            comboBox.SuspendLayout();

            // Get the current data members for filtering
            object filterCurrent = source.Current;
            string displayMember = comboBox.DisplayMember;
            string valueMember = comboBox.ValueMember;

            // Raise the event to determine the filter (if any) allowing users to change the filter
            // of the data - automatic change refresh
            var filterArgs = new ListFilterEventArgs(filterCurrent, rowNum, dataSource);
            // Handlers may replace the list with a filtered one for this row. The unfiltered
            // dataSource field is always the starting point, so a filter from an earlier row does
            // not carry over.
            OnListFilter(this, filterArgs);

            // Push out our items update - we set our filter to whatever the user specified
            // (default as is)
            comboBox.DataSource = filterArgs.DataSource;

            // Resume the layout
            comboBox.ValueMember = valueMember;
            comboBox.DisplayMember = displayMember;
            comboBox.ResumeLayout(false);

            // Throw an exception if we are not bound
            if (comboBox.DataSource == null) {
                // Editing needs a bound list. A null DataSource, whether set directly or returned
                // by ListFilter, throws here.
                throw new MissingDataSourceException();
            }

            // Now, if we aren't in an edit state, set the bounds of the combobox, the height,
            // width and so on (requires styles/margins to be taken into account)
            if (!isEditing) { // If we arent currently editing/changed (back to orig value) then we shouldn't have to need to
                // repopulate
                // If the cell is visible, show the child control
                if (cellIsVisible) {
                    // This rectangle is in grid coordinates, because the combo is a real hosted
                    // control.
                    Rectangle comboBounds = bounds;

                    // If we want margins shown, we allow a small margin round the cell
                    if (showCellMargins) {
                        comboBounds.X += marginX;
                        comboBounds.Y += marginY;
                        // Margins are taken off both sides. For example, a cell of 100x22 with
                        // marginX 2 and marginY 1 gives a combo of 96x20 at an offset of (2,1).
                        comboBounds.Height -= marginY * 2;

                        // We take off the width of the side margins
                        comboBounds.Width -= marginX * 2;
                    }

                    // Set our bounds
                    comboBox.Bounds = comboBounds;
                    comboBox.Visible = true;

                    // We clear the current text so if it isn't found to select (select
                    // direct value) or doesn't have one (simpled type) it makes sense
                    comboBox.Text = string.Empty;

                    // We figure out which value we wish to display and set the combo to display it
                    object cellValue = GetColumnValueAtRow(source, rowNum);

                    // Handle null value situation
                    if (cellValue is DBNull) {
                        // If we have settable valuemember/displaymember properties, set the values
                        // to nulls
                        if (comboBox.ValueMember.Length > 0 || comboBox.DisplayMember.Length > 0) {
                            // Setting -1 first clears any earlier selection before SelectedIndex
                            // is also cleared, and the null text is shown.
                            comboBox.SelectedValue = -1;
                        }

                        // Set all the internals to the correct values
                        comboBox.SelectedIndex = -1;
                        comboBox.Text = NullText;
                    } else { // Otherwise, it is a standard text value (or can't have nulls) so we
                             // set the data
                             // appropriately

                        // If we have valuemember/displaymember setup, we want to search and get the
                        // text counterpart
                        if (comboBox.ValueMember.Length > 0 || comboBox.DisplayMember.Length > 0) {
                            // Setting -1 first forces the next SelectedValue assignment to run a
                            // fresh lookup, even when the value is the same as before.
                            comboBox.SelectedValue = -1; // Reset the index cache (before continuing)
                            comboBox.SelectedValue = cellValue; // We set the Value (should lookup the associated text)
                        } else { // Otherwise, we are a simple opject (plain text) so we just push the value
                                 // into the combo
                            comboBox.Text = cellValue.ToString();
                        }
                    }

                    // Store our current value for reversion purposes, also note we are now in
                    // edit state
                    originalValue = cellValue;
                    isEditing = true;

                    // Focus on the control and return - so user can set value
                    comboBox.Focus();

                    // This returns early so the hide below runs only when the cell is not visible.
                    return;
                }

                // We couldn't see the cell, so we hide the combo
                comboBox.Visible = false;
            }
        }

        /// <summary>
        /// Returns the minimum height of our child combobox so we can measure the cell edit mode
        /// </summary>
        /// <returns>The minimum height required to edit cell value</returns>
        [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override int GetMinimumHeight() {
            // The height of the combobox plus a small margin
            return comboBox.Height + marginY;
        }

        /// <summary>
        /// Returns the ideal height of our child combobox so we can measure the cell edit mode
        /// </summary>
        /// <param name="g">The grpahics object currently being painted onto</param>
        /// <param name="value">The proposed value of the cell</param>
        /// <returns>The optimal height required to edit cell value</returns>
        [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override int GetPreferredHeight(Graphics g, object value) {
            // The height of the combobox plus a small margin
            return comboBox.Height + marginY;
        }

        /// <summary>
        /// Returns the preferred size of our child combobox so we can measure the cell edit mode
        /// </summary>
        /// <param name="g">The grpahics object currently being painted onto</param>
        /// <param name="value">The proposed value of the cell</param>
        /// <returns>The preferred size required to edit cell value</returns>
        [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override Size GetPreferredSize(Graphics g, object value) {
            // We try to measure our text
            try {
                Size size = Size.Ceiling(g.MeasureString(comboBox.Text, DataGridTableStyle.DataGrid.Font));
                // The width adds both side margins, 1 pixel for solid grid lines and 20 for the
                // arrow. For example, text 50 wide with marginX 2 and solid lines gives 50 + 4 + 1
                // + 20 = 75.
                size.Width += marginX * 2 + (DataGridTableStyle.GridLineStyle == DataGridLineStyle.Solid ? 1 : 0);
                size.Width += 20;
                size.Height += marginY * 2;
                return size;
            } catch {
                // If measuring fails, for example when no DataGrid is attached yet, the size falls
                // back to a width of 35 and the minimum height.
                return new Size(35, GetMinimumHeight());
            }
        }

        /// <summary>
        /// Sets up our child - runs when datasource inserted into datagrid
        /// </summary>
        /// <param name="value">The DataGrid value we are being set into</param>
        [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override void SetDataGridInColumn(DataGrid value) {
            if (value is object) {
                // This hands the grid to the hosted combo so it can pass keys such as Enter back
                // to the grid.
                comboBox.SetDataGrid(value); // This allows automatic Enter key support from within the hosted control
                                           // Setup our Event handlers to watch for changes
                if (!DesignMode && DataGridTableStyle is object) {
                    // This handler is attached every time a non-null grid is set, so setting the
                    // grid again adds another subscription.
                    DataGridTableStyle.ReadOnlyChanged += new EventHandler(this.colorDetailsChanged);
                }
            }
        }

        /// <summary>
        /// Called by DataGrid whenever the grid is scrolled and needs to be repained
        /// </summary>
        /// <param name="g">The Graphics object we are drawing upon</param>
        /// <param name="bounds">The bounds of the cell we are editing</param>
        /// <param name="source">The CurrencyManager associated with this call</param>
        /// <param name="rowNum">The rown number we are editing</param>
        [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum) {
            // The two-argument overload draws aligned to the left.
            Paint(g, bounds, source, rowNum, false); // We draw our combobox cell left aligned by default
        }

        /// <summary>
        /// Called by DataGrid whenever the grid is scrolled and needs to be repained. Used to draw in
        /// Alignment other than normal
        /// </summary>
        /// <param name="g">The Graphics object we are drawing upon</param>
        /// <param name="bounds">The bounds of the cell we are editing</param>
        /// <param name="source">The CurrencyManager associated with this call</param>
        /// <param name="rowNum">The rown number we are editing</param>
        /// <param name="alignToRight">Indicates we are drawing for a right being and not writeable (thus caption shows)</param>
        [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, bool alignToRight) {
            // We draw the cell with our own colors
            var backBrush = new SolidBrush(BackColor);
            // These brushes use the column's own colours, not the grid's, and the colours inside
            // may be swapped again in the full overload.
            var foreBrush = new SolidBrush(ForeColor);
            Paint(g, bounds, source, rowNum, backBrush, foreBrush, alignToRight);
        }

        /// <summary>
        /// Called by DataGrid whenever the grid is scrolled and needs to be repained, interacts
        /// directly with the Datagrid and the child combobox control
        /// </summary>
        /// <param name="g">The Graphics object we are drawing upon</param>
        /// <param name="bounds">The bounds of the cell we are editing</param>
        /// <param name="source">The CurrencyManager associated with this call</param>
        /// <param name="rowNum">The rown number we are editing</param>
        /// <param name="backBrush">The brush to paint the background of the cell with</param>
        /// <param name="foreBrush">The brush to paint the text of the cell with</param>
        /// <param name="alignToRight">Indicates we are drawing for a right being and not writeable (thus caption shows)</param>
        [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight) {
            // Cache the current colors we are given
            var cellBackColor = ((SolidBrush)(backBrush)).Color;
            // The brushes given by the grid are assumed to be SolidBrush, because their colours
            // are read directly here.
            var controlForeColor = ((SolidBrush)(foreBrush)).Color;
            var controlBackColor = ((SolidBrush)(backBrush)).Color;

            // Check whether the datagrid is trying to paint the currently selected cell we make
            // sure we push out the streaming state to the user
            bool isSelected = controlBackColor == DataGridTableStyle.SelectionBackColor && controlForeColor == DataGridTableStyle.SelectionForeColor;

            // Start figuring out if we need to hide due to non-parent row settings
            var hitPoint = new Point(bounds.X, bounds.Y);
            // A hit test at the cell's top-left corner tells whether this cell is in the
            // parent-rows area of the grid.
            DataGrid.HitTestInfo hitInfo = DataGridTableStyle.DataGrid.HitTest(hitPoint);

            // Flags whether it is in the parent rows section of the grid
            bool isParentRow = hitInfo.Type == DataGrid.HitTestType.ParentRows;

            // Flags whether we show the child control or not - always show except if in parent
            // row
            bool showControl = true;

            // We test whether we show the combobox in the hierachical table section or not
            if (!visibleInParentRow) {
                if (isParentRow) {
                    showControl = false;
                }
            }

            // Determine if we are readonly
            bool isReadOnly = false;

            // If we cant determine readonly, we aren't, otherwise check
            if (disabledWhenReadOnly) {
                // ReadOnly at the table style, the column or the grid all make the cell draw as
                // read-only. This check runs only when DisabledWhenReadOnly is set.
                isReadOnly = DataGridTableStyle.ReadOnly || ReadOnly || (DataGridTableStyle.DataGrid.ReadOnly);

                if (!isReadOnly && source.Current is DataRowView) {
                    DataRowView rowView = (DataRowView)(source.Current);
                    DataRow row = rowView.Row;
                    // A read-only DataColumn in the bound table also counts. MappingName must name
                    // a column in that table.
                    isReadOnly = row.Table.Columns[MappingName].ReadOnly;
                }
            }

            // We additionally check whether we have an error, meaning we need to take off the edit
            // indiciator
            if (!alignToRight && source.Current is DataRowView) {
                // This row is read by rowNum from source.List, not from source.Current, because
                // rows other than the current one are painted too.
                DataRowView errorView = (DataRowView)(source.List[rowNum]);
                DataRow errorRow = errorView.Row;

                if (errorRow.HasErrors) { // Check whether the current row has an error
                    DataColumn[] errorColumns = errorRow.GetColumnsInError();

                    foreach (DataColumn column in errorColumns) {
                        if (column.ColumnName.ToUpper() == MappingName.ToUpper()) {
                            // 16 pixels are taken off the width to leave room for the grid's error
                            // icon on a column in error. The upper-case comparison makes the name
                            // match ignore case.
                            bounds.Width -= 16;
                        }
                    }
                }
            }

            // Calculate the text to be drawn into the cell by measuring if all the state is correct
            string text = comboBox.Text;
            object value = GetColumnValueAtRow(source, rowNum);

            // The null value is the DBNull output on databases when a null happens
            if (value is DBNull) {
                // DBNull cells are drawn as NullText, and no lookup is done for them.
                value = NullText;
                text = value.ToString();
            } else if (comboBox.ValueMember.Length > 0 || comboBox.DisplayMember.Length > 0) { // We have a valuemember/displaymember, meaning we probably have fake types and numbers
                       // as our string items
                if (comboBox.DataSource != null) {
                    // If 0 items (can happen if datatable typed) so we need to refresh the items so
                    // we can match to see the value properly
                    if (comboBox.Items.Count == 0) {
                        // Suspend layouting so we can populate in the background
                        comboBox.SuspendLayout();

                        // We want to refresh the items, but not see the user (annoying otherwise)
                        if (!comboBox.Visible) {
                            // Showing and then hiding the combo again makes it fill its Items from
                            // the bound data source. Otherwise a list that was never shown has
                            // zero items and the lookup below finds nothing. This is only done
                            // while the combo is hidden, so an open editor is left alone.
                            comboBox.Visible = true;
                            comboBox.Visible = false;
                        }

                        // We resume and continue
                        comboBox.ResumeLayout(false);
                    }

                    // If we have a datatable, we try fast selects for the correct value/texts
                    if (dataSource is DataTable) {
                        // Cast the datasource to a table
                        DataTable table = (DataTable)(dataSource);

                        // Filter for the valuemember/displaymember pair
                        string filter = "[" + (ValueMember.Length > 0 ? ValueMember : DisplayMember) + "] = '" + Convert.ToString(value).Replace("'", "''") + "'";
                        // The value is turned into a quoted string literal and each single quote
                        // is doubled, so a value like O'Brien becomes 'O''Brien' and cannot end
                        // the literal early. The column name is wrapped in brackets so names with
                        // spaces or other symbols still parse in the Select expression.
                        DataRow[] rows = table.Select(filter);

                        // If it has a length, we have found it, display the text, otherwise display
                        // nothing
                        if (rows.Length != 0) {
                            // Only the first matching row is used. If several lookup rows share
                            // the same value, the display text comes from whichever row
                            // DataTable.Select returns first.
                            text = rows[0][DisplayMember].ToString();
                        } else {
                            // A value with no matching lookup row is drawn as an empty cell, not
                            // as its raw key.
                            text = string.Empty;
                        }
                    } else { // We have an arraylist or non-datatable, so we have to iterate
                        // This is the path for non-DataTable sources. Values are compared by their
                        // ToString() text, so an int 5 and a string "5" are treated as equal.
                        foreach (object item in dataSource as System.Collections.IEnumerable ?? comboBox.Items) {
                            // If we have a dataset, we run a similar filter
                            if (item is DataRowView) {
                                // Rows from a DataView or a DataTable bound through a view arrive
                                // as DataRowView, so they are read by column name, not by
                                // reflection.
                                DataRowView itemView = (DataRowView)(item);
                                object itemValue = itemView[comboBox.ValueMember];

                                // If we haven't found, move onto next row
                                if (itemValue.ToString() != value.ToString()) {
                                    continue;
                                }

                                // If we have found, grab the text and break
                                text = itemView[comboBox.DisplayMember].ToString();
                                // The loop stops at the first match. If no item matches, text
                                // keeps the combo's current Text, which was read before the
                                // lookup.
                                break;
                            }
                            // We have a arraylist or non-datatable, so we go through reflection and
                            // extract the required numbers/text
                            Type itemType = item.GetType();
                            // Plain objects, such as items in an ArrayList, are read through
                            // public properties named by ValueMember and DisplayMember. Both names
                            // must exist on every item type in the list.
                            PropertyInfo valueProperty = itemType.GetProperty(comboBox.ValueMember);
                            PropertyInfo displayProperty = itemType.GetProperty(comboBox.DisplayMember);
                            object propertyValue = valueProperty.GetValue(item, null);

                            // If it isn't a straight match move to next item
                            if (propertyValue.ToString() != value.ToString()) {
                                continue;
                            }

                            // Grab the row text, break to drawing
                            object displayValue = displayProperty.GetValue(item, null);
                            text = displayValue.ToString();
                            break;
                        }
                    }
                }
            } else { // We are a simple item, ie just string data, so we show that - can be lots
                     // of types, and we don't look up texts, just raw output
                text = Convert.ToString(value);
            }

            // We have our user editable text, so we now start drawing out the cell
            // First we create our bounds rect
            var controlBounds = new Rectangle(0, 0, bounds.Width, bounds.Height);
            Rectangle cellBounds = controlBounds;

            // We check if we draw margins on our combo
            if (this.showCellMargins) {
                // We determine our new bounds for our combobox contents
                controlBounds.X += marginX;
                controlBounds.Y += marginY;
                controlBounds.Height -= marginY * 2;
                controlBounds.Width -= marginX * 2;
            }

            // We store the old bounds for pain state determining
            Rectangle clipBounds = bounds;
            int rowHeaderWidth = DataGridTableStyle.RowHeaderWidth;

            // We check if we are scrolling and stick our image within the view
            if (DataGridTableStyle.RowHeadersVisible) {
                if (alignToRight) {
                    // When drawing aligned to the right, the clip is trimmed so the cell does not
                    // paint beyond the grid's width minus the row header width.
                    if (clipBounds.X + clipBounds.Width > DataGridTableStyle.DataGrid.Width - rowHeaderWidth) {
                        // For example, with a grid width of 500, a row header width of 40 and X =
                        // 400, the width becomes 500 - 40 - 400 - 2 = 58.
                        clipBounds.Width = DataGridTableStyle.DataGrid.Width - rowHeaderWidth - clipBounds.X - 2;
                    }
                } else if (clipBounds.X < rowHeaderWidth) {
                    // Otherwise, we are being aligned active, so check for scrolling
                    clipBounds.X = rowHeaderWidth + 2;
                }
            }

            // The clip must be set before OnCellPaint runs, so handlers that draw on g stay inside
            // the visible part of the cell.
            g.SetClip(clipBounds);

            // If we have inactive cell, use TableStyle storage colors for those cells
            if ((!isParentRow && !isSelected)) {
                if (usingTableStyleColors) {
                    controlForeColor = DataGridTableStyle.ForeColor;

                    // Odd row numbers use AlternatingBackColor and even ones use BackColor, which
                    // gives the grid's striping. For example, row 3 is alternating.
                    if (rowNum % 2 != 0) { // Setup colors per standard DataGrid usage
                        controlBackColor = DataGridTableStyle.AlternatingBackColor;
                    } else {
                        controlBackColor = DataGridTableStyle.BackColor;
                    }
                } else { // Otherwise, use our storage colors for those cells
                    controlBackColor = backColor;
                    controlForeColor = foreColor;

                    // Check whether we fill the entire colors in the cell or not
                    if (fillCellWithBackColor) {
                        // The whole cell takes the control colour only when FillCellWithBackColor
                        // is set. Otherwise the area around the margins keeps the grid's colour.
                        cellBackColor = controlBackColor;
                    }
                }
            }

            // Raise our event, push the colors out, and let users override them if they wish
            object currentRow = source.List[rowNum];
            object currentValue = GetColumnValueAtRow(source, rowNum);
            // Handlers receive the computed colours and may replace any of them before drawing.
            var paintArgs = new CellPaintEventArgs(currentRow, currentValue, rowNum, cellBackColor, controlForeColor, controlBackColor, isSelected, isParentRow);
            OnCellPaint(this, paintArgs);

            // The clip is set again in case a CellPaint handler changed it.
            g.SetClip(clipBounds);

            // We draw the cell into a background bitmap so blending of the cell with the edge
            // colors isn't an issue
            var bitmap = new Bitmap(bounds.Width, bounds.Height);
            Graphics bitmapGraphics = Graphics.FromImage(bitmap);

            // The brushes handed in by the grid are replaced by brushes built from the paint
            // event's colours, so any colours a handler chose take effect.
            backBrush = new SolidBrush(paintArgs.CellBackColor);
            bitmapGraphics.FillRectangle(backBrush, cellBounds);
            foreBrush = new SolidBrush(paintArgs.ControlForeColor);
            backBrush = new SolidBrush(paintArgs.ControlBackColor);

            // We draw our control into the background bitmap
            StringFormat format = Tortevio.ColumnStyles.S1.StringFormatter.CreateStringFormat(alignToRight, ContentAlignment.TopLeft, false, stringTrimming);
            Rectangle textBounds = controlBounds;
            // The text is moved down 2 pixels to line up with the text the combo itself shows when
            // it is hosted.
            textBounds.Y += 2; // Experience shows that these centralise the combo inside a cell - yay for
                            // consistency in the GDI lib :P

            // If we are always visible and shown in this row, draw the combobox directly
            // Otherwise we only draw the text
            if (alwaysVisible && showControl != false) { // Otherwise we normally draw the arrow, etc
                // The full combo face with its arrow is drawn only when AlwaysVisible is set and
                // the row is not a parent row hidden by VisibleInParentRow. Every other case draws
                // text alone.
                DrawComboBox(bitmapGraphics, controlBounds, foreBrush, backBrush, text, format, comboBox.DropDownStyle, isReadOnly, alignToRight); // Draw the combobox control into the abckground cell
            } else { // Don't draw the arrow, just direct drawing the text
                Tortevio.ColumnStyles.S1.WindowsThemeSupport.DrawText(bitmapGraphics, text, DataGridTableStyle.DataGrid.Font, foreBrush, textBounds, format, isReadOnly); // In a readonly setting, will help align the text with the cell text
            }

            // Get rid of the background graphic context
            bitmapGraphics.Dispose();

            // We now draw our bitmapped cell out to the original cell
            g.DrawImage(bitmap, bounds.X, bounds.Y);

            // Reset the clip window ready for the next cell paint
            g.ResetClip();

            // Dispose of the background bitmap
            bitmap.Dispose();
        }

        /// <summary>
        /// Allows final drawing to be maintained in one location, for drawing the final combobox
        /// </summary>
        /// <param name="g">The Graphics object being drawn upon</param>
        /// <param name="bounds">The bounds of the cell to draw within</param>
        /// <param name="foreBrush">The brush to paint the text with</param>
        /// <param name="backBrush">The brush to paint the background of the cell with</param>
        /// <param name="text">The text to draw into the cell</param>
        /// <param name="format">The Stringformat for the text</param>
        /// <param name="style">The combobox drop down style combobox/dropdown/etc</param>
        /// <param name="readOnly">Determines whether the column is readonly when drawn</param>
        /// <param name="alignToRight">Indicates whether we are aligned to the right (readonly) or left (active)</param>
        private void DrawComboBox(Graphics g, Rectangle bounds, Brush foreBrush, Brush backBrush, string text, StringFormat format, ComboBoxStyle style, bool readOnly, bool alignToRight) {
            // Use the height of the inner combobox
            Rectangle comboBounds = bounds;

            // A combo height of exactly 20 is drawn one pixel taller, at 21. Any other height is
            // used as it is.
            if (comboBox.Height == 20) {
                comboBounds.Height = 21;
            } else {
                comboBounds.Height = comboBox.Height;
            }

            // We create our combo cell for constant drawing and text area (pre DrawText handoff)
            Rectangle textBounds = ShrinkRectangle(comboBounds);
            Rectangle clipBounds = textBounds;
            Rectangle backgroundBounds = textBounds;

            // We need to prepare the cell for the different drop down styles as well as
            // left/right alignment, 17 pixels are left for the arrow
            if (style == ComboBoxStyle.DropDownList) {
                // Indent the text slightly
                textBounds.X += 1;
                textBounds.Y += 1;

                if (alignToRight) {
                    // When aligned to the right, the arrow sits on the left. The text moves 14
                    // pixels right and loses 12 pixels of width.
                    textBounds.X += 14;
                    textBounds.Width -= 12;
                }
                // DropDownList leaves 17 pixels on the right of the filled background for the
                // arrow.
                backgroundBounds.Width -= 17;
            } else {
                // Otherwise we indent the background by a pixel on each side, in dropdown mode
                // we also leave room on the right for the arrow
                backgroundBounds.X += 1;
                backgroundBounds.Y += 1;
                backgroundBounds.Height -= 2;

                if (style == ComboBoxStyle.DropDown) {
                    if (alignToRight) {
                        textBounds.X += 14;
                        textBounds.Width -= 12;
                    } else {
                        // DropDown aligned to the left takes 19 pixels off the background: 17 for
                        // the arrow and 2 for the one-pixel inset on each side.
                        backgroundBounds.Width -= 19;
                    }
                } else {
                    // Simple style has no arrow, so only the two one-pixel insets are removed.
                    backgroundBounds.Width -= 2;
                }
            }

            // In all cases, we clear the color of the control
            Tortevio.ColumnStyles.S1.WindowsThemeSupport.DrawControlBorderRectangle(g, comboBounds, readOnly, backBrush, true, backgroundBounds);

            // We slightly indent the text from the display rect
            textBounds.X -= 1;
            textBounds.Y += 1;

            // Clip the main area, so we don't run over the arrow drawn in the control
            g.SetClip(clipBounds, CombineMode.Intersect);

            if (style == ComboBoxStyle.DropDown || style == ComboBoxStyle.DropDownList) {
                // In dropdown modes we leave room for the combobox arrow
                if (!alignToRight) {
                    // When aligned to the left, the arrow is on the right, so 17 pixels of text
                    // width are kept free for it.
                    textBounds.Width -= 17;
                }

                // Draw the text
                Tortevio.ColumnStyles.S1.WindowsThemeSupport.DrawText(g, text, DataGridTableStyle.DataGrid.Font, foreBrush, textBounds, format, readOnly);

                // Draw our combo arrow
                Tortevio.ColumnStyles.S1.WindowsThemeSupport.DrawControlComboButtonRectangle(g, comboBounds, readOnly, false, alignToRight);
            } else {
                // In simple mode, we just draw the text
                Tortevio.ColumnStyles.S1.WindowsThemeSupport.DrawText(g, text, DataGridTableStyle.DataGrid.Font, foreBrush, textBounds, format, readOnly);
            }
        }

        /// <summary>
        /// Returns a rectangle shrunk by 2 pixels in all directions
        /// </summary>
        /// <param name="bounds">The rectangle</param>
        /// <returns>The reduced rectangle</returns>
        private Rectangle ShrinkRectangle(Rectangle bounds) {
            // Each side moves in by 2, so width and height shrink by 4. For example, (10, 5, 100,
            // 21) becomes (12, 7, 96, 17).
            Rectangle shrunk = new Rectangle(bounds.X + 2, bounds.Y + 2, bounds.Width - 4, bounds.Height - 4);
            return shrunk;
        }

        /// <summary>
        /// Invalidates the datagrid and readjusts the view state
        /// </summary>
        private void invalidateView() {
            // If we aren't in an IDE and there is a table style to invalidate
            if (!DesignMode && DataGridTableStyle is object && DataGridTableStyle.DataGrid is object) {
                // Repaints the entire grid control
                DataGridTableStyle.DataGrid.Invalidate();

                // We hide the hosted control so it is repositioned on the next edit
                comboBox.Visible = false;
            }
        }

        /// <summary>
        /// Called by the DataGrid when the ReadOnly state of the column changes
        /// </summary>
        /// <param name="sender">The column style</param>
        /// <param name="e">The event args indicating the event type</param>
        private void colorDetailsChanged(object sender, EventArgs e) {
            // Invalidate the grid for repainting as needed
            invalidateView();
        }

        /// <summary>
        /// Occurs when the selected item has changed, may be caused due to refilter of the data while
        /// it is being edited
        /// </summary>
        public event SelectedIndexChangedEventHandler SelectedIndexChanged;

        /// <summary>
        /// Calls the code in the event caller as appropriate as the datagrid generates it
        /// </summary>
        /// <param name="current">The current row in the data grid</param>
        /// <param name="selectedItem">The item that is going to become selected</param>
        private void OnSelectedIndexChanged(object current, object selectedItem) {
            var args = new SelectedIndexChangedEventArgs(current, selectedItem);

            // Call the parent event handler for all listeners with this event
            if (SelectedIndexChanged is object) {
                // The event is raised only when at least one handler is subscribed.
                SelectedIndexChanged(this, args);
            }
        }

        /// <summary>
        /// Occurs when the display member can't be found in the underlying data being edited while
        /// trying to commit a new value
        /// </summary>
        public event DisplayMemberNotFoundEventHandler DisplayMemberNotFound;

        /// <summary>
        /// Calls the code in the event caller as appropriate as the datagrid generates it
        /// </summary>
        /// <param name="current">The source of the event</param>
        /// <param name="e">The DisplayMemberNotFoundEventArgs args</param>
        private void OnDisplayMemberNotFound(object current, DisplayMemberNotFoundEventArgs e) {
            // Call the parent event handler for all listeners with this event
            if (DisplayMemberNotFound is object) {
                DisplayMemberNotFound(this, e);
            }
        }

        /// <summary>
        /// Occurs when the column is about to enter commit state, is generally due to the central
        /// form being edited off column with another control
        /// </summary>
        public event BeforeCommitEventHandler BeforeCommit;

        /// <summary>
        /// Calls the code in the event caller as appropriate as the datagrid generates it
        /// </summary>
        /// <param name="source">The source of the event</param>
        /// <param name="e">The event args that describe the current state</param>
        private void OnBeforeCommit(object source, BeforeCommitEventArgs e) {
            // Call the parent event handler for all listeners with this event
            if (BeforeCommit is object) {
                BeforeCommit(this, e);
            }
        }

        /// <summary>
        /// Occurs when the column has just been committed, the data is now definitely committed
        /// externally
        /// </summary>
        public event AfterCommitEventHandler AfterCommit;

        /// <summary>
        /// Calls the code in the event caller as appropriate as the datagrid generates it
        /// </summary>
        /// <param name="source">The combobox being committed</param>
        /// <param name="currentRow">The current location in the datasource being bound to</param>
        /// <param name="previousValue">The previous value of the cell in that location</param>
        /// <param name="position">The row number of the committed value</param>
        private void OnAfterCommit(object source, object currentRow, object previousValue, int position) {
            var args = new AfterCommitEventArgs(currentRow, previousValue, position);

            // Call the parent event handler for all listeners with this event
            if (AfterCommit is object) {
                AfterCommit(this, args);
            }
        }

        /// <summary>
        /// Occurs when the column has failed a commit, due to external factors such as out of range
        /// value DB constraints, lost connection, and so on - allows user to retry/rollback or otherwise
        /// handle the error
        /// </summary>
        public event CommitFailedEventHandler CommitFailed;

        /// <summary>
        /// Calls the code in the event caller as appropriate as the datagrid generates it
        /// </summary>
        /// <param name="source">The combobox column having failed</param>
        /// <param name="e">The event args describing the event</param>
        private void OnCommitFailed(object source, CommitFailedEventArgs e) {
            // Call the parent event handler for all listeners with this event
            if (CommitFailed is object) {
                CommitFailed(this, e);
            }
        }

        /// <summary>
        /// Occurs when the column has been repainted, and lets the user choose to adjust the look at the
        /// time, this overrides the current settings
        /// </summary>
        public event CellPaintEventHandler CellPaint;

        /// <summary>
        /// Calls the code in the event caller as appropriate as the datagrid generates it
        /// </summary>
        /// <param name="source">The combobox column that is being painted</param>
        /// <param name="e">The event args that describes the event being fired</param>
        private void OnCellPaint(object source, CellPaintEventArgs e) {
            // Call the parent event handler for all listeners with this event
            if (CellPaint is object) {
                CellPaint(this, e);
            }
        }

        /// <summary>
        /// Occurs just before the edit combo displays, this gives the user the chance to change the
        /// colors of the combo or to prevent the edit
        /// </summary>
        public event CellEditEventHandler CellEdit;

        /// <summary>
        /// Calls the code in the event caller as appropriate as the datagrid generates it
        /// </summary>
        /// <param name="source">The combobox that is being edited</param>
        /// <param name="e">The event args that describes the edit event</param>
        private void OnCellEdit(object source, CellEditEventArgs e) {
            // Call the parent event handler for all listeners with this event
            if (CellEdit is object) {
                CellEdit(this, e);
            }
        }

        /// <summary>
        /// Occurs just before the edit combo displays, this gives the user the chance to update the data to return
        /// instead of the default datagrid value
        /// </summary>
        public event ListFilterEventHandler ListFilter;

        /// <summary>
        /// Calls the code in the event caller as appropriate as the datagrid generates it
        /// </summary>
        /// <param name="source">The event source</param>
        /// <param name="e">The event args to pass to the handlers</param>
        private void OnListFilter(object source, ListFilterEventArgs e) {
            // Call the parent event handler for all listeners with this event
            if (ListFilter is object) {
                ListFilter(this, e);
            }
        }

        /// <summary>
        /// Indicates the function signature for the SelectedIndexChangedEventHandler
        /// </summary>
        /// <param name="source">The event source</param>
        /// <param name="e">The event args to pass to the handlers</param>
        public delegate void SelectedIndexChangedEventHandler(object source, SelectedIndexChangedEventArgs e);

        /// <summary>
        /// Indicates the function signature for the DisplayMemberNotFoundEventHandler
        /// </summary>
        /// <param name="source">The source of the event</param>
        /// <param name="e">The event args to pass to the handlers</param>
        public delegate void DisplayMemberNotFoundEventHandler(object source, DisplayMemberNotFoundEventArgs e);

        /// <summary>
        /// Indicates the function signature for the BeforeCommitEventHandler
        /// </summary>
        /// <param name="source">The combobox column being committed</param>
        /// <param name="e">The event args to pass to the handlers</param>
        public delegate void BeforeCommitEventHandler(object source, BeforeCommitEventArgs e);

        /// <summary>
        /// Indicates the function signature for the AfterCommitEventHandler
        /// </summary>
        /// <param name="source">The combobox column being committed</param>
        /// <param name="e">The event args to pass to the handlers</param>
        public delegate void AfterCommitEventHandler(object source, AfterCommitEventArgs e);

        /// <summary>
        /// Indicates the function signature for the CommitFailedEventHandler
        /// </summary>
        /// <param name="source">The combobox column having failed</param>
        /// <param name="e">The event args to pass to the handlers</param>
        public delegate void CommitFailedEventHandler(object source, CommitFailedEventArgs e);

        /// <summary>
        /// Indicates the function signature for the CellPaintEventHandler
        /// </summary>
        /// <param name="source">The combobox column that is being painted</param>
        /// <param name="e">The event args to pass to the handlers</param>
        public delegate void CellPaintEventHandler(object source, CellPaintEventArgs e);

        /// <summary>
        /// Indicates the function signature for the CellEditEventHandler
        /// </summary>
        /// <param name="source">The combobox that is being edited</param>
        /// <param name="e">The event args to pass to the handlers</param>
        public delegate void CellEditEventHandler(object source, CellEditEventArgs e);

        /// <summary>
        /// Indicates the function signature for the ListFilterEventHandler
        /// </summary>
        public delegate void ListFilterEventHandler(object source, ListFilterEventArgs e);
    }
}
