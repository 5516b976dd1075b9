using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Tortevio.ColumnStyles.S1;


namespace Tortevio.ColumnStyles
{
	/// <summary>
	/// This DataGrid column style allows the user to add DataGrid buttons
	/// a DataGrid cell. The buttons act as normal Button objects and can
	/// have different color properties when they are in focus. Several properties
	/// are also available that control events such as scrolling and readonly
	/// state of the DataGrid.
	/// </summary>
	public class ButtonColumn : DataGridColumnStyle
	{
		// Store the underlaying button and some information about the
		// row/column it is on and last time was it 
		DataGridButton gridColumn;
		/// <summary>
		/// Row the button was last placed on by Edit; it stays null when the current item is not a
		/// DataRowView, and in that case lastCustomObject carries the item instead.
		/// </summary>
		private System.Data.DataRow buttonInCellRow;
		/// <summary>
		/// Grid row index matching buttonInCellRow. It is only updated when Edit positions a
		/// visible button, so a click reports the row from the last visible edit.
		/// </summary>
		private int   bc_rowID;
		private Color bc_backColor;
		private Color bc_foreColor;
		private Color bc_selBackColor;
        private Color bc_selForeColor;
        private bool bc_usingData = false;			// flag for using the underlying data for the button text
        private string bc_text = string.Empty;		// contents of button
        private bool bc_alwaysVisible = true;		// should the button always be displayed
        /// <summary>
        /// Used for both data and fixed text, so a non-numeric Text passes through the same
        /// formatter as a numeric cell value.
        /// </summary>
        private string bc_formatString = "F2";		// format to use when not using data
        private bool bc_cellMargin = true;			// does the cell have a margin border
        /// <summary>
        /// Applied on each side, so the button is 4 pixels narrower than the cell, and 2 pixels
        /// shorter with the vertical margin of 1.
        /// </summary>
        private int bc_horzMargin = 2;				// horiztonal margin of cell
        private int bc_vertMargin = 1;				// vertical margin of cell

        bool bc_respectReadOnly = true;
        bool bc_disabledWhenReadOnly = true;

        // Added support for smooth scrolling, and XP themes
        bool bc_smoothScrolling = true;
        bool bc_xpStyle = true;

        /// <summary>
        /// Holds the current non-DataRow item from the last Edit and is passed to CellClicked. It
        /// is not cleared when a later edit lands on a DataRowView, so an old object can travel
        /// with a click.
        /// </summary>
        object lastCustomObject = null;
        bool visibleInParentRow = true;
        bool usingTableStyleColors = false;
        bool fillCellWithBackColor = false;
        System.Drawing.StringTrimming stringTrimming = StringTrimming.None;
        bool wordWrap = true;

		/// <summary>
		/// Constructor
		/// </summary>
		public ButtonColumn() : 
			base()
		{
            // Runs before any control is created, so a failure here stops construction before the
            // hidden button exists.
            Licenser.Enforce(this);

            gridColumn = new DataGridButton();
            // Must match the default of bc_xpStyle (true); UseXPTheme maps true to System and
            // false to Standard.
            gridColumn.FlatStyle = FlatStyle.System;
            gridColumn.Height = 20;
            gridColumn.BackColor = Color.FromKnownColor(KnownColor.Control);
            gridColumn.ForeColor = Color.FromKnownColor(KnownColor.ControlText);
            // The single button is shared by every cell and stays hidden until Edit moves it onto
            // the current cell.
            gridColumn.Visible = false;
            gridColumn.TabStop = true;
            gridColumn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // The passive and active colours all start from the button's system colours, so every
            // cell looks the same until one of them is set.
            bc_backColor = gridColumn.BackColor;
            bc_foreColor = gridColumn.ForeColor;
            bc_selBackColor = gridColumn.BackColor;
            bc_selForeColor = gridColumn.ForeColor;

            gridColumn.Click			+= new EventHandler(OnButtonClick);
            gridColumn.VisibleChanged	+= new EventHandler(OnButtonVisibleChanged);
            // All these base-class changes go through OnPropertyChanged, which repaints the grid
            // and hides the live button so it cannot show stale text or state.
            ReadOnlyChanged				+= new EventHandler(OnValueChanged);
            NullTextChanged				+= new EventHandler(OnValueChanged);
            FontChanged					+= new EventHandler(OnValueChanged);
            MappingNameChanged			+= new EventHandler(OnValueChanged);
		}
        /// <summary>
        /// Gets or Sets a value that determines whether or not the text in the cell 
        /// wraps to fit the cell or remains as a single line of text possibly being shown 
        /// truncated
        /// </summary>
        [Description("Gets or Sets a value that determines whether or not the text in the cell " +
             "wraps to fit the cell or remains as a single line of text possibly being shown " +
             "truncated")]
        [Category("Button")]
        public bool WordWrap
        {
            get
            {
                return wordWrap;
            }
            set
            {
                wordWrap = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the shortcut menu associated with the button
        /// </summary>
        [Description("Gets or sets the shortcut menu associated with the button"), 
        Category("Button")]
        public new ContextMenu ContextMenu
        {
            get
            {
                return gridColumn.ContextMenu;
            }
            set
            {
                gridColumn.ContextMenu = value;
            }
        }

        /// <summary>
        /// Specifies how to trim characters from a string that does not completely fit into a layout shape.
        /// </summary>
        [Description("Specifies how to trim characters from a string that does not completely fit into a " +
             "layout shape."), 
        Category("Button")]
        public System.Drawing.StringTrimming StringTrimming
        {
            get
            {
                return stringTrimming;
            }
            set
            {
                stringTrimming = value;
                OnPropertyChanged();
            }
        }


        /// <summary>
        /// Determine whether the control is shown in the parent row section of the datagrid, 
        /// only applies if AlwaysVisible=true
        /// </summary>
        [Description("Determine whether the control is shown in the parent row section of the datagrid, " +
             "only applies if AlwaysVisible=true")]
        [Category("Button")]
        public bool VisibleInParentRow
        {
            get
            {
                return visibleInParentRow;
            }
            set
            {
                visibleInParentRow = value;
                OnPropertyChanged();
            }
        }


        /// <summary>
        /// Determines whether or not the button uses XP Themes if they
        /// are available (true default)
        /// </summary>
        [Description("Determines whether or not the button uses XP Themes if they " +
             "are available (true default)"),
        Category("Button")]
        public bool UseXPTheme
        {
            get
            {
                return bc_xpStyle;
            }
            set
            {
                // The flat style is set on the live button as well as the flag, because the flag
                // only drives painted cells and the real button reads FlatStyle itself.
                gridColumn.FlatStyle = value ? FlatStyle.System : FlatStyle.Standard;
                bc_xpStyle = value;
                OnPropertyChanged();
            }
        }


        /// <summary>
        /// Determines whether or not the scrolling follows standard DataGrid
        /// scrolling (false) or smoothes out the scrolling (true default)
        /// </summary>
        [Description("Determines whether or not the scrolling follows standard DataGrid " +
             "scrolling (false) or smoothes out the scrolling (true default)"),
        Category("Button")]
        public bool SmoothScrolling
        {
            get
            {
                return bc_smoothScrolling;
            }
            set
            {
                // Unlike the other setters this does not call OnPropertyChanged, so changing it
                // neither repaints the grid nor hides the button.
                bc_smoothScrolling = value;
            }
        }


        /// <summary>
        /// Determines whether or not the button is show disabled when the
        /// column is readonly (see RespectReadOnly)
        /// </summary>
        [Description("Determines whether or not the button is show disabled when the " +
             "column is readonly (see RespectReadOnly)"),
        Category("Button")]
        public bool DisabledWhenReadOnly
        {
            get
            {
                return bc_disabledWhenReadOnly;
            }
            set
            {
                bc_disabledWhenReadOnly = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Determines whether or not the button respects the settings of readonly in
        /// the DataGrid,TableStyle,ColumnStyle or DataColumn
        /// </summary>
        [Description("Determines whether or not the button respects the settings of readonly in " +
             "the DataGrid,TableStyle,ColumnStyle or DataColumn"),
        Category("Button")]
        public bool RespectReadOnly
        {
            get
            {
                return bc_respectReadOnly;
            }
            set
            {
                bc_respectReadOnly = value;
                OnPropertyChanged();
            }
        }


        /// <summary>
        /// Set the button Text property
        /// </summary>
        [Description("Set the button Text property"),
        Category("Button")]
        public string Text
		{
			get
			{
				return bc_text;
			}
			set
			{
				bc_text = value;
                OnPropertyChanged();
			}
		}
		
        /// <summary>
        /// The background color used to display the face of the control
        /// </summary>
        [Description("The background color used to display the face of the control"),
        Category("Button")]
        public Color BackColor
		{
			get
			{
				return bc_backColor;
			}
			set
			{
				bc_backColor = value;
                OnPropertyChanged();
			}
		}


        /// <summary>
        /// The foreground color used to display text on the control
        /// </summary>
        [Description("The foreground color used to display local8 on the control"), 
        Category("Button")]
        public Color ForeColor
		{
			get
			{
				return bc_foreColor;
			}
			set
			{
				bc_foreColor = value;
                OnPropertyChanged();
			}
		}
		

        /// <summary>
        /// The background color when the control has the focus
        /// </summary>
        [Description("The background color when the control has the focus"), 
        Category("Button")]
        public Color ActiveBackColor
		{
			get
			{
				return bc_selBackColor;
			}
			set
			{
				bc_selBackColor = value;
                OnPropertyChanged();
			}
		}


        /// <summary>
        /// The foreground color when the control has the focus
        /// </summary>
        [Description("The foreground color when the control has the focus"),
        Category("Button")]
        public Color ActiveForeColor
		{
			get
			{
				return bc_selForeColor;
			}
			set
			{
				bc_selForeColor = value;
                OnPropertyChanged();
			}
		}
		
        /// <summary>
        /// Uses the underlying data as the Text property of the button
        /// </summary>
        [Description("Uses the underlying data as the Text property of the button"),
        Category("Button")]
        public bool UsingDataForText
		{
			get
			{
				return bc_usingData;
			}
			set
			{
				bc_usingData = value;
                OnPropertyChanged();
			}
		}
		

        /// <summary>
        /// The alignment of the text that will be displayed on the face of the control
        /// </summary>
        [Description("The alignment of the text that will be displayed on the face of the control"),
        Category("Button")]
        public ContentAlignment TextAlign
		{
			get
			{
				return gridColumn.TextAlign;
			}
			set
			{
				gridColumn.TextAlign = value;
                OnPropertyChanged();
			}
		}


        /// <summary>
        /// Determine whether the control is always visible, or only visible when the cell
        /// is the current cell
        /// </summary>
        [Description("Determine whether the control is always visible, or only visible when the cell " +
             "is the current cell"),
        Category("Button")]
        public bool AlwaysVisible
		{
			get
			{
				return bc_alwaysVisible;
			}
			set
			{
				bc_alwaysVisible = value;
                OnPropertyChanged();
			}
		}


        /// <summary>
        /// Formats the contents of the cell
        /// </summary>
        [Description("Formats the contents of the cell"),
        Category("Button")]
        public string Format
		{
			get
			{
				return bc_formatString;
			}
			set
			{
				bc_formatString = value;
                OnPropertyChanged();
			}
		}


        /// <summary>
        /// Shows a small margin round the control when true, when false the
        /// control fills the entire cell
        /// </summary>
        [Description("Shows a small margin round the control when true, when false the " +
             "control fills the entire cell"),
        Category("Button")]
        public bool ShowCellMargins
		{
			get
			{
				return bc_cellMargin;
			}
			set
			{
				bc_cellMargin = value;
                OnPropertyChanged();
			}
		}


        /// <summary>
        /// Determines whether the colors in the cell are the TableStyle Colors or
        /// the user settable Colors
        /// </summary>
        [Description("Determines whether the colors in the cell are the TableStyle Colors or " +
             "the user settable Colors"),
         Category("Button")]
        public bool UsingTableStyleColors
        {
            get
            {
                return usingTableStyleColors;
            }
            set
            {
                usingTableStyleColors = value;
                OnPropertyChanged();
            }
        }


        /// <summary>
        /// Determines whether to fill the entire cell with the selected BackColor color
        /// </summary>
        [Description("Determines whether to fill the entire cell with the selected BackColor color"),
        Category("Cell")]
        public bool FillCellWithBackColor
        {
            get
            {
                return fillCellWithBackColor;
            }
            set
            {
                fillCellWithBackColor = value;
                OnPropertyChanged();
            }
        }


		/// <summary>
		/// Scrolling through the dataGrid would move the button around
		/// so to work around that we make it invisible when scrolling
		/// and whenever an OnPaint etc is called it becomes visible again
		/// </summary>
		/// <param name="sender">Sender of the event</param>
		/// <param name="e">Arguments</param>
		private void OnDataGridScroll(object sender, EventArgs e)
		{
            // Hidden first, because the button is a real child control that would otherwise stay
            // at the old position while the cells move under it.
            gridColumn.Visible = false;
            SmoothScroller.StartScrolling();
		}


        /// <summary>
        /// Handles the OnClick event to the button and "bubbles" it up
        /// to the DataGrid by raising a member event
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Arguments</param>
        private void OnButtonClick(object sender, EventArgs e)
		{			
			// Tells the grid an edit has started before listeners run, so a handler that changes
			// the row acts inside an edit.
			ColumnStartedEditing( (Control)gridColumn );
			// Reports the row saved by the last visible Edit, not the row under the mouse.
			OnCellClicked( buttonInCellRow, bc_rowID, lastCustomObject );
		}


		/// <summary>
		/// Handles changes in visibility to the button
		/// </summary>
		/// <param name="sender">Sender of the event</param>
		/// <param name="e">Arguments</param>
		private void OnButtonVisibleChanged(object sender, EventArgs e)
		{
		}


		/// <summary>
		/// "Eats" focus from the button
		/// </summary>
		/// <synopsis>Overriden. Needed to get rid of focus from the button</synopsis>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void ConcedeFocus()
		{
			// Make sure that the button doesn't interfere with normal grid navigation
            gridColumn.Bounds = Rectangle.Empty;
		}


        /// <summary>
        /// "Eats" focus from the button
        /// </summary>
        /// <synopsis>Overriden. Needed to get rid of focus from the button</synopsis>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void Abort(int rowNum)
        {
            // Make sure that the button doesn't interfere with normal grid navigation
            gridColumn.Bounds = Rectangle.Empty;
        }


		/// <summary>
		/// "Hides" the button when editing is done
		/// </summary>
		/// <synopsis>Overriden. Needed to get rid of the button when editing has finished</synopsis>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override bool Commit(CurrencyManager source,	int rowNum)
		{
			// Make sure that the button doesn't interfere with normal grid navigation
            gridColumn.Bounds = Rectangle.Empty;
			return true;			
		}


		/// <summary>
		/// If the cell is the current cell, the button is made to cover the cell
		/// and is made visible.
		/// </summary>
		/// <synopsis>Overriden. Overriden to ensure that the button appears on the right cell</synopsis>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void Edit(System.Windows.Forms.CurrencyManager source,
			int rowNum, 
			System.Drawing.Rectangle bounds, 
			bool readOnly, 
			string instantText,
			bool cellIsVisible

			)
        {
            DataRow dataRow;
            // Only DataRowView items give a DataRow. Any other item is kept in lastCustomObject
            // and dataRow stays null, which skips the table read-only and error checks below.
            if ((source.Current is DataRowView))
            {
                DataRowView _v = (DataRowView)source.Current;
                dataRow = _v.Row;
            }
            else
            {
                lastCustomObject = source.Current;
                dataRow = null;
            }

            // added readonly support - also if the underlying table
            // is marked as readonly - don't show the buttons
            if (bc_respectReadOnly)
            {
                // Returns before any bounds or visibility change, so a button already shown from
                // an earlier cell keeps its old position.
                if (readOnly || this.ReadOnly)
                    return;

                if (dataRow != null)
                {
                    // Throws if MappingName is not a column of the row's table.
                    if (dataRow.Table.Columns[this.MappingName].ReadOnly)
                        return;
                }
            }

            // smooth the error icon over the cell when the cells contain errors
            if ((dataRow != null) && (dataRow.HasErrors))
            {
                DataColumn[] cols = dataRow.GetColumnsInError();
                foreach (DataColumn dc in cols)
                {
                    // XP stylized the error icon
                    if (dc.ColumnName.ToUpper() == this.MappingName.ToUpper())
                    {
                        if (gridColumn.RightToLeft == RightToLeft.No)
                        {
                            // Leaves 15 pixels for the error icon: on the left in left-to-right
                            // layout, so the button moves right, and only the width shrinks in
                            // right-to-left layout. A cell 100 wide at X 10 becomes 85 wide at X
                            // 25.
                            bounds.X += 15;
                            bounds.Width -= 15;
                        }
                        else
                        {
                            bounds.Width -= 15;
                        }
                    }
                }
            }

            // positions the button directly on top of the datagrid cell containing
            // the button. also sets the text to the one set by the developer
            Color localBack;
            Color localFore;
            if (usingTableStyleColors)
            {
                localFore = DataGridTableStyle.ForeColor;
                // Odd rows take AlternatingBackColor and even rows BackColor. Row 0 is the first
                // row, so it counts as even.
                if (rowNum % 2 != 0)
                {
                    localBack = DataGridTableStyle.AlternatingBackColor;
                }
                else
                {
                    localBack = DataGridTableStyle.BackColor;
                }

            }
            else
            {
                // The edited cell uses the Active colours. Paint uses the passive BackColor and
                // ForeColor instead.
                localBack = bc_selBackColor;
                localFore = bc_selForeColor;
            }

            Object currentObject = source.Current;
            Object columnObject = GetColumnValueAtRow(source, rowNum);

            // ReadOnly always starts false, so the button only becomes read-only when a CellEdit
            // handler sets it.
            CellEditEventArgs e = new CellEditEventArgs(currentObject, columnObject, rowNum, 
                                                        false, localFore, localBack);
            OnCellEdit(this, e);

            // Only show button in editable cells
            if (e.ReadOnly)
            {
                if (cellIsVisible)
                {
                    // Bounds are set before Visible so the button never flashes at its old place.
                    gridColumn.Bounds = new Rectangle(0, 0, 0, 0);
                    gridColumn.Visible = true;
                }
                gridColumn.Focus();
                return;
            }

            gridColumn.ForeColor = e.ControlForeColor;
            gridColumn.BackColor = e.ControlBackColor;

            // Bounds, text and saved row are only updated for a visible cell. For a cell off
            // screen the button is hidden and the previous row stays saved.
            if (cellIsVisible)
            {
                Rectangle r = bounds;

                if (bc_cellMargin)
                {
                    r.X += bc_horzMargin;
                    r.Y += bc_vertMargin;
                    // A margin larger than half the cell gives a negative height or width.
                    // WinForms then treats the button as empty and it is not shown.
                    r.Height -= (bc_vertMargin * 2);
                    r.Width -= (bc_horzMargin * 2);
                }

                gridColumn.Bounds = r;

                if (bc_usingData)
                {
                    Object o = GetColumnValueAtRow(source, rowNum);
                    // DBNull is replaced by the column's NullText so the formatter never receives
                    // DBNull.
                    if (o is System.DBNull)
                        o = NullText;

                    gridColumn.Text = StringFormatter.Formatted(o, bc_formatString);
                }
                else
                {
                    gridColumn.Text = StringFormatter.Formatted(bc_text, bc_formatString);
                }

                gridColumn.Visible = true;

                // Focus is taken after the button is made visible; a hidden control cannot take
                // focus.
                gridColumn.Focus();

                // Remember the row the button is on
                this.buttonInCellRow = dataRow;
                this.bc_rowID = rowNum;
            }
			else
			{
                gridColumn.Visible = false;
            }
        }


        /// <summary>
        /// Specifies the minimum height of the button
        /// </summary>
        /// <returns>int Minimum height of the button</returns>
        /// <synopsis>Overriden. returns the minimum height of the button</synopsis>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override int GetMinimumHeight()
        {
            // The button is 20 high and the margin is 1, so rows are at least 21 pixels high. The
            // margin is added once here but is taken twice from each side in Edit and Paint.
            return gridColumn.Height + bc_vertMargin;
        }


        /// <summary>
        /// Gets the height of button
        /// </summary>
        /// <param name="g">Graphics context</param>
        /// <param name="value">Value in cell</param>
        /// <returns>Current height of button</returns>
        /// <synopsis>Overriden. Returns the current height of button</synopsis>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override int GetPreferredHeight(Graphics g, object value)
        {
            return gridColumn.Height + bc_vertMargin;
        }


        /// <summary>
        /// Measures the size to render the button
        /// </summary>
        /// <param name="g">Graphics context</param>
        /// <param name="value">Value in cell</param>
        /// <returns>Size of the button if rendered</returns>
        /// <synopsis>Overriden.</synopsis>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override System.Drawing.Size GetPreferredSize(Graphics g, object value)
        {
            object v = value;
            try
            {
                // Get the string value of the displayed data
                if (!bc_usingData)
                    v = bc_text;

                // Work out the preferred width of the cell
                Size preferred = Size.Ceiling(g.MeasureString((string)v, DataGridTableStyle.DataGrid.Font));
                // Adds both horizontal margins, 10 pixels of button padding and 1 pixel for a
                // solid grid line. With the default margin of 2, text 60 wide gives 75.
                preferred.Width +=
                    (bc_horzMargin * 2) + 10 +
                    (DataGridTableStyle.GridLineStyle == DataGridLineStyle.Solid ? 1 : 0);

                preferred.Height += bc_vertMargin * 2;
                return preferred;
            }
            catch
            {
                // Any failure, such as a non-string value or a style not yet attached to a grid,
                // falls back to 35 wide at minimum height.
                return new Size(35, GetMinimumHeight());
            }
        }


		/// <summary>
		/// Gives the button a reference to the DataGrid. Needed so it can
		/// add itself to the Contorls collection of the grid.
		/// </summary>
		/// <param name="value">Value or owner of the column</param>
		/// <synopsis>Overriden. Overriden to help the button "wire" in to the DataGrid</synopsis>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void SetDataGridInColumn(DataGrid value)
		{
			if (value != null)
			{
                // The button has to be handed to the grid before Edit can position it, because it
                // is shown as a child control of the grid.
                gridColumn.SetDataGrid(value);

                // To protect against user saving the options again in DGTableStyles	
                // we need to add the readonly handler to the resetreadonly event 	
                if (!DesignMode)
                {
                    // Hooks the table style's read-only change so the cells repaint when the
                    // style's setting changes. The handler is added on each call with a grid and
                    // is never removed.
                    if (DataGridTableStyle != null)
                    {
                        DataGridTableStyle.ReadOnlyChanged += new EventHandler(OnValueChanged);
                    }
                }
			}
		}
        /// <summary>
        /// Paints the cell on request. Draws the button in the cells of the DataGrid.
        /// </summary>
        /// <param name="g">Graphics context</param>
        /// <param name="bounds">Rectangle drawn in the cell</param>
        /// <param name="source">DataSource for the grid - set in the .Net Framework</param>
        /// <param name="rowNum">Row number that the paint happened for</param>
        /// <synopsis>Overriden. Overridden to allow the DataGridColumnStyle to paint standard cell</synopsis>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum)
        {
            Paint(g, bounds, source, rowNum, false);
        }


        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, bool alignToRight)
        {
            // Choose custom colors for the cell
            Brush backBrush = new SolidBrush(bc_backColor);
            // This reads the ForeColor property, which returns bc_foreColor; both brushes start
            // from the passive colours.
            Brush foreBrush = new SolidBrush(ForeColor);

            Paint(g, bounds, source, rowNum, backBrush, foreBrush, alignToRight);
        }


        /// <summary>
        /// Paints the cell on request. Draws the button in the cells of the DataGrid.
        /// </summary>
        /// <param name="g">Graphics context</param>
        /// <param name="bounds">Rectangle drawn in the cell</param>
        /// <param name="source">DataSource for the grid - set in the .Net Framework</param>
        /// <param name="rowNum">Row number that the paint happened for</param>
        /// <param name="backBrush">Base background brush for the cell</param>
        /// <param name="foreBrush">Base foreground brush for the cell</param>
        /// <param name="alignToRight">Align to right</param>
        /// <synopsis>Overriden. Overridden to allow the DataGridColumnStyle to paint a button in the cell</synopsis>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum,
                                        Brush backBrush, System.Drawing.Brush foreBrush, bool alignToRight)
        {
            // Should we be using custom colors or those from the DataGrid?
            Color localBack = ((SolidBrush)backBrush).Color;
            Color localFore = ((SolidBrush)foreBrush).Color;

            Color actualBack = ((SolidBrush)backBrush).Color;
            // A cell counts as selected only when both colours equal the table style's selection
            // colours. A custom colour that equals a selection colour can therefore be mistaken
            // for selection.
            bool IsSelected =
                (actualBack == DataGridTableStyle.SelectionBackColor) &&
                (localFore == DataGridTableStyle.SelectionForeColor);

            // Workout position of cell
            Point ptCellPos = new Point(bounds.X, bounds.Y);
            // Hit testing at the cell's top-left corner finds out whether this paint is for the
            // parent-rows strip rather than a data row.
            DataGrid.HitTestInfo info = DataGridTableStyle.DataGrid.HitTest(ptCellPos);
            
            // If the button is in the parent row section of the DataGrid then not visible
            bool IsParentRow = (info.Type == DataGrid.HitTestType.ParentRows);
            
            bool isVisible = true;
            if (!visibleInParentRow)
            {
                if (IsParentRow)
                    isVisible = false;
            }

            // Are we showing the button disabled?
            bool isReadOnly = false;
            if (bc_respectReadOnly && bc_disabledWhenReadOnly)
            {
                // In Paint, read-only state comes from the table style, the column and the grid.
                // Edit instead uses its readOnly argument and the column.
                isReadOnly =
                    this.DataGridTableStyle.ReadOnly ||
                    this.ReadOnly ||
                    this.DataGridTableStyle.DataGrid.ReadOnly;

                // check for readonly underlying table
                if (!isReadOnly)
                {
                    // Checks the current row, not the painted row, so all cells share the
                    // read-only state of the table column. MappingName must exist in the table or
                    // this lookup throws.
                    if (source.Current is DataRowView)
                    {
                        DataRowView drvCurrent = (DataRowView)source.Current;
                        DataRow drEditing = drvCurrent.Row;
                        isReadOnly = drEditing.Table.Columns[this.MappingName].ReadOnly;
                    }
                }
            }

            if (!alignToRight)
            {
                if (source.Current is DataRowView)
                {
                    // Assumes every item in the list is a DataRowView because the current one is.
                    DataRowView drvCell = (DataRowView)source.List[rowNum];
                    DataRow drvRow = drvCell.Row;

                    // if the cell has errors then adjust the size to allow for the
                    // small × drawn in the cell
                    if (drvRow.HasErrors)
                    {
                        DataColumn[] cols = drvRow.GetColumnsInError();
                        foreach (DataColumn dc in cols)
                        {
                            // XP Stylized the error icon
                            if (dc.ColumnName.ToUpper() == this.MappingName.ToUpper())
                            {
                                // smooth the erorr icon over the cell when the cells contain errors
                                bounds.Width -= 15;
                            }
                        }
                    }
                }
            }
            
            // First fill with the incoming brush. It is painted over again after CellPaint once
            // handlers have picked the colours.
            g.FillRectangle(backBrush, bounds);

            // Get some details about the underlying text that will be drawn on button
            string cellText = gridColumn.Text;
            if (bc_usingData)
            {
                Object o = GetColumnValueAtRow(source, rowNum);
                if (o is System.DBNull)
                    o = NullText;

                // Recomputed per row, because the shared button's Text only holds the row being
                // edited.
                cellText = StringFormatter.Formatted(o, bc_formatString);
            }
            else
            {
                cellText = StringFormatter.Formatted(bc_text, bc_formatString);
            }

            Rectangle r = bounds;

            // if the cell uses margins then reduce the size
            if (bc_cellMargin)
            {
                r.X += bc_horzMargin;
                r.Y += bc_vertMargin;
                r.Height -= (bc_vertMargin * 2);
                r.Width -= (bc_horzMargin * 2);
            }

            Rectangle g1 = bounds;
            int rowHeaderWidth = DataGridTableStyle.RowHeaderWidth;

            // alignment to grid
            if (DataGridTableStyle.RowHeadersVisible)
            {
                if (alignToRight)
                {
                    // With right-to-left layout the clip stops 2 pixels before the row header on
                    // the right. With left-to-right layout it starts 2 pixels after the header on
                    // the left, so the button never draws over the header.
                    if (g1.X + g1.Width > DataGridTableStyle.DataGrid.Width - rowHeaderWidth)
                    {
                        g1.Width = DataGridTableStyle.DataGrid.Width - rowHeaderWidth - g1.X - 2;
                    }
                }
                else
                {
                    if (g1.X < rowHeaderWidth)
                        g1.X = rowHeaderWidth + 2;
                }
            }

            // set the graphics clipping object to paint within the correct region
            g.SetClip(g1);

            // set up the correct text drawing options
            StringFormat sf = StringFormatter.CreateStringFormat(alignToRight, this.TextAlign, this.wordWrap, 
                                                                                this.StringTrimming);

            // Work out the area for the text to fit within
            Rectangle txtRect = r;
            // The text box is inset 4 pixels on each side within the margin box, so with the
            // default margins the text area is 12 pixels narrower than the cell.
            txtRect.X += 4;
            txtRect.Y += 4;
            txtRect.Width -= 8;
            txtRect.Height -= 8;

            localBack = ((SolidBrush)backBrush).Color;

            // Parent-row and selected cells keep the grid's colours, so the highlight stays
            // visible over the button.
            if (!IsParentRow)
            {
                if (!IsSelected)
                {
                    if (usingTableStyleColors)
                    {
                        localFore = DataGridTableStyle.ForeColor;
                    
                        if (rowNum % 2 != 0)
                        {
                            actualBack = DataGridTableStyle.AlternatingBackColor;
                        }
                        else
                        {
                            actualBack = DataGridTableStyle.BackColor;
                        }
                    }
                    else
                    {
                        actualBack = bc_backColor;
                        localFore = bc_foreColor;

                        if (fillCellWithBackColor)
                        {
                            // Only when filling is on does the passive back colour spread to the
                            // whole cell. Otherwise the cell keeps the grid's background around
                            // the button.
                            localBack = actualBack;
                        }
                    }
                }
            }


            // Unlike Edit, which reports source.Current, this reports the painted row's own item.
            Object currentObject = source.List[rowNum];
            Object columnObject = GetColumnValueAtRow(source, rowNum);

            CellPaintEventArgs e = new CellPaintEventArgs(currentObject, columnObject, rowNum,
                                                        localBack, localFore, actualBack,
                                                        IsSelected, IsParentRow);
            OnCellPaint(this, e);

            // Handlers may change all three colours. The cell is refilled with CellBackColor, then
            // the button face and text use the control colours.
            backBrush = new SolidBrush(e.CellBackColor); // to fill the cells
            g.FillRectangle(backBrush, bounds);
            foreBrush = new SolidBrush(e.ControlForeColor);
            backBrush = new SolidBrush(e.ControlBackColor);


            // With AlwaysVisible off only the text is drawn, and the button shape appears only on
            // the current cell through the real control.
            if (this.bc_alwaysVisible)
            {
                // Draw the button
                if (isVisible)
                {
                    S1.WindowsThemeSupport.DrawControlButtonRectangle(g, r, isReadOnly, backBrush, bc_xpStyle);
                }
            }
                
            // Draw the text onto the button
            S1.WindowsThemeSupport.DrawText(g, cellText, DataGridTableStyle.DataGrid.Font,
                                        foreBrush, txtRect, sf, isReadOnly);

            // Release the graphics clip window
            g.ResetClip();
        }


        #region DataGridButton Events
        // Define the delegate and event for Cell Clicked
        public delegate void CellClickedEventHandler(object source, CellClickedEventArgs e);
        public event CellClickedEventHandler CellClicked;

        // Raise the CellClicked event
        private void OnCellClicked(System.Data.DataRow row, int rowID, object customObject)
        {
            CellClickedEventArgs e = new CellClickedEventArgs(row, rowID, customObject);
            if (CellClicked != null)
            {
                CellClicked(this, e);
            }
        }


        // Define the delegate and event for Paint
        public delegate void CellPaintEventHandler(object source, CellPaintEventArgs e);
        public event CellPaintEventHandler CellPaint;

        // Raise the CellPaint event
        private void OnCellPaint(object source, CellPaintEventArgs e)
        {
            if (CellPaint != null)
            {
                CellPaint(this, e);
            }
        }


        // Define the cell edit event and delegate
        public delegate void CellEditEventHandler(object source, CellEditEventArgs e);
        public event CellEditEventHandler CellEdit;


        // Raise the CellEdit event
        private void OnCellEdit(object source, CellEditEventArgs e)
        {
            if (CellEdit != null)
            {
                CellEdit(this, e);
            }
        }
        #endregion



        private void OnPropertyChanged()
        {
            // Skipped at design time, so designer changes neither repaint the grid nor touch the
            // hidden button.
            if (!DesignMode)
            {
                if (DataGridTableStyle != null && DataGridTableStyle.DataGrid != null)
                {
                    DataGridTableStyle.DataGrid.Invalidate();
                    // Hides the live button after every change, so it shows again only after the
                    // next Edit with the new settings.
                    gridColumn.Visible = false;
                }
            }
        }


        private void OnValueChanged(object sender, EventArgs e)
        {
            OnPropertyChanged();
        }
	}
}
