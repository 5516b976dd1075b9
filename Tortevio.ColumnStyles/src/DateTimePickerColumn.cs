/*
 * Provides a DataGrid column that edits date values with one shared DateTimePicker and paints
 * every other cell as a drawn copy of that picker or as formatted text. Edit moves the picker over
 * the current cell, loads the cell value, saves a backup and sets BeValid; after that, the
 * picker's TextChanged sets CellValueChanged and tells the grid that editing has begun. Commit
 * turns the picker state into a value, passes it through BeforeCommit, writes it, and on failure
 * lets CommitFailed retry or restores the backup. Paint works out the colors, raises CellPaint,
 * and then draws the picker look, the date laid out token by token in fixed-width slots, or plain
 * text.
 */
using System;
using System.Data; 
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Globalization;
using System.ComponentModel;
using Tortevio.ColumnStyles.S1;

namespace Tortevio.ColumnStyles {
  /// <summary>
  /// Summary of DateTimePickerColumn.
  /// </summary>
  public class DateTimePickerColumn : DataGridColumnStyle
  	{ 
	  /// <summary>
	  /// The single picker for this column; it is moved over whichever cell is being edited and
	  /// hidden otherwise, so its Value and Checked reflect only the most recent Edit.
	  /// </summary>
	  private DataGridDateTimePicker dtp = null;
	  private DataRow currentRow = null;
	  private int editRow;
	  /// <summary>
	  /// Picker value saved by Edit after loading the cell; Commit puts it back into the picker
	  /// when a failed save is abandoned.
	  /// </summary>
	  private DateTime backupValue;
	  private bool _alwaysVisible = true;
	  /// <summary>
	  /// True only between a successful Edit and the next Commit or Abort; dtp_TextChanged ignores
	  /// text changes while it is false, so loading a value into the picker is not taken for a user
	  /// edit.
	  /// </summary>
	  private bool BeValid = false;
	  /// <summary>
	  /// Set by the first user text change after Edit; Commit writes nothing while it is false, and
	  /// Commit and Abort both clear it.
	  /// </summary>
	  private bool CellValueChanged = false;
	  private bool _showDTPFormattedText = true;
	  private bool _showCellMargins = true;
	  /// <summary>
	  /// Horizontal margin in pixels on each side when ShowCellMargins is true: a 100 px wide cell
	  /// gives a 96 px wide control.
	  /// </summary>
	  private int delta = 2;
	  /// <summary>
	  /// Vertical margin in pixels at top and bottom when ShowCellMargins is true: a 20 px tall
	  /// cell gives an 18 px tall control, 1 px lower.
	  /// </summary>
	  private int verticalDelta = 1;
	  private bool _visibleInParentRow = true;
	  private bool _usingTableStyleColors = true;
	  private bool _fillCellWithBackColor = false;
     #region Constructor / Destructor

      /// <summary>
      /// Constructor
      /// </summary>
      public DateTimePickerColumn()
      {
	      Tortevio.ColumnStyles.S1.Licenser.Enforce(this);
          // Created once per column and reused for every row; the constructor only configures it,
          // and Edit places it later.
          this.dtp = new DataGridDateTimePicker();
          
			// Starts with window colors and hidden; it appears only when Edit gives it bounds and
			// sets Visible.
			dtp.BackColor = System.Drawing.Color.FromKnownColor(KnownColor.Window);
			dtp.ForeColor = System.Drawing.Color.FromKnownColor(KnownColor.WindowText);
			dtp.Visible = false;

          dtp.TabStop = true;
          // Shown by default, so an unchecked box is how a user enters a null; Commit maps that
          // state to DBNull.
          dtp.ShowCheckBox = true;
          dtp.VisibleChanged += new EventHandler(dtp_VisibleChanged);
          // Only TextChanged is subscribed here; that handler is what marks the cell as being
          // edited.
          dtp.TextChanged += new EventHandler(dtp_TextChanged);
          // Any change to these inherited column settings repaints the grid through RefreshGrid,
          // which also hides the picker.
          this.ReadOnlyChanged	+= new EventHandler(this.InvalidateDataGrid);
          this.NullTextChanged	+= new EventHandler(this.InvalidateDataGrid);
          this.FontChanged		+= new EventHandler(this.InvalidateDataGrid);
          this.MappingNameChanged	+= new EventHandler(this.InvalidateDataGrid);
      }
      #endregion

      #region Properties

      /// <summary>
      /// Gets or sets the shortcut menu associated with the DateTimePicker
      /// </summary>
      [System.ComponentModel.Category("DateTimePicker"),
       System.ComponentModel.Description("Gets or sets the shortcut menu associated with the datetimepicker")]
	  public ContextMenu ContextMenu
	  {
		  set
			{
			// Forwarded to the picker, so the menu appears only while the picker is showing over a
			// cell during an edit.
			dtp.ContextMenu = value;
			}
			
		  get
			{
			return dtp.ContextMenu;
			}

	  }

	  /// <summary>
	  /// Controls whether the control is shown in the ParentRow area of 
	  /// the datagrid.
	  /// </summary>
	  [System.ComponentModel.Category("DateTimePicker"),
	  System.ComponentModel.Description
	  ("Determine whether the control is shown in the parent row section of the datagrid, only applies if AlwaysVisible=true")]
	  public Boolean VisibleInParentRow 
	  {
				 get 
				 {
				// Read by Paint: when false, cells hit-tested in the parent rows area are not
				// drawn with the picker look even if AlwaysVisible is true.
				return this._visibleInParentRow;

				 }
				 set 
				 {
				 this._visibleInParentRow = value;
				 // Like most setters here, repaints the grid and hides the picker so painted cells
				 // pick up the new setting at once.
				 this.RefreshGrid();
				 }
			  }

      private bool _displayedDisabledWhenReadOnly = true;
      /// <summary>
      /// Determines whether the DateTimePicker should be drawn disabled
      /// when the column is read only.
      /// </summary>
      [System.ComponentModel.Description("Determines whether or not the DateTimePicker is show disabled when the column is readonly (see RespectReadOnly)"),
      System.ComponentModel.Category("DateTimePicker")]
      public bool DisabledWhenReadOnly
      {
          get
          {
              // Paint works out a read-only state only when this is true; when false, cells are
              // always drawn enabled.
              return this._displayedDisabledWhenReadOnly;
          }

          set
          {
              this._displayedDisabledWhenReadOnly = value;
              this.RefreshGrid();
          }
      }

      private bool _smoothScrolling = true;
      /// <summary>
      /// Determines whether the scrolling is smoothed out.
      /// </summary>
      [System.ComponentModel.Description("Determines whether or not the scrolling follows standard DataGrid scrolling (false) or smoothes out the scrolling (true default)"),
      System.ComponentModel.Category("DateTimePicker")]
      public bool SmoothScrolling
      {
          get
          {
              return this._smoothScrolling;
          }

          set
          {
              // The setter only stores the flag; unlike the display settings around it, it does
              // not repaint the grid.
              this._smoothScrolling = value;
          }
      }

		/// <summary>
		/// Sets the font used to display the calendar
		/// </summary>
		[System.ComponentModel.Category("DateTimePicker"),
		System.ComponentModel.Description("The font used to display the calendar")]
		public Font CalendarFont
		{
			get
			{
				// Forwarded directly to the picker; only the live dropdown calendar uses it, so
				// painted cells are unaffected and no repaint is done.
				return dtp.CalendarFont;
			}
			set
			{
				dtp.CalendarFont = value;
			}
		}

	  /// <summary>
	  /// Sets the background color displayed within the month
	  /// </summary>
	  [System.ComponentModel.Category("DateTimePicker"),
	  System.ComponentModel.Description("The background color displayed within the monthl")]
	  public Color CalendarMonthBackground
	  {
		  get
			{
			// Forwarded to the picker's dropdown calendar only; painted cells never draw a
			// calendar, so the grid is not invalidated.
			return dtp.CalendarMonthBackground;
			}
		  set
			{
			dtp.CalendarMonthBackground = value;
			}
	  }

	  /// <summary>
	  /// Sets the color used to display text within a month
	  /// </summary>
	  [System.ComponentModel.Category("DateTimePicker"),
	  System.ComponentModel.Description("The color used to display text within a month")]
	  public Color CalendarForeColor
	  {
		  get
			{
			return dtp.CalendarForeColor;
			}
		  set
			{
			dtp.CalendarForeColor = value;
			}
	  }

	  /// <summary>
	  /// Sets the background color displayed in the calendar's title
	  /// </summary>
	  [System.ComponentModel.Category("DateTimePicker"),
	  System.ComponentModel.Description("The background color displayed in the calendars title")]
	  public Color CalendarTitleBackColor
	  {
		  get
			{
			return dtp.CalendarTitleBackColor;
			}
		  set
			{
			dtp.CalendarTitleBackColor = value;

			}
	  }

	  /// <summary>
	  /// Sets the color used to display text within the calendar's title
	  /// </summary>
	  [System.ComponentModel.Category("DateTimePicker"),
	  System.ComponentModel.Description("The color used to display text within the calendars title")]
	  public Color CalendarTitleForeColor
	  {
		  get
			{
			return dtp.CalendarTitleForeColor;
			}
		  set
			{
			dtp.CalendarTitleForeColor = value;
			}
	  }

	  /// <summary>
	  /// Controls whether the control is displayed all the time or just
	  /// when placed in edit mode.
	  /// </summary>
	  [System.ComponentModel.Category("DateTimePicker"),
	  System.ComponentModel.Description
	  ("Determine whether the control is always visible, or only visible when the cell is the current cell")]
	  public Boolean AlwaysVisible
	  {
			 get 
			 {
				return this._alwaysVisible;

			 }
			 set 
			 {
				 // When true, Paint draws the picker look (border, optional check box, button) in
				 // every cell; when false, cells show text and the real picker appears only during
				 // an edit.
				 this._alwaysVisible = value;
				 this.RefreshGrid();
			 }
		  }

	  	/// <summary>
	  	/// Controls how to align the MonthCalendar Control when displayed as a dropdown
	  	/// </summary>
	  	[System.ComponentModel.Category("DateTimePicker"),
	  	System.ComponentModel.Description("Controls how the month dropdown is aligned to the datetimepicker. Can be LEFT or RIGHT")]
		public LeftRightAlignment DropDownAlign
		{
			set
				{
				// Only the real picker's dropdown uses this; the painted copy always draws its
				// button on the right edge.
				dtp.DropDownAlign = value;
				}
				
			get
				{
				return dtp.DropDownAlign;
				}

		}

      /// <summary>
      /// Controls whether the date/time is displayed in standard or custom format
      /// </summary>
      [System.ComponentModel.Category("DateTimePicker"),
      System.ComponentModel.Description("Determines whether dates and times are shown using standard or custom formatting")]
      public DateTimePickerFormat Format
      {
          set
          {
              // Also changes the pattern Paint uses for unfocused cells, since getCDTPolumnFormat
              // reads the picker's Format, hence the repaint.
              dtp.Format = value;
              this.RefreshGrid();
          }

          get
          {
              return dtp.Format;
          }

      }

      /// <summary>
      /// Determines whether a check box is displayed in the control. When
      /// the check box is unchecked, no value is selected.
      /// </summary>
      [System.ComponentModel.Category("DateTimePicker"),
      System.ComponentModel.Description("Determines whether a check box is displayed in the control. When the checkbox is unchecked, no value is selected")]
      public Boolean ShowCheckBox
      {
          set
          {
              // Paint reads the picker's ShowCheckBox to decide whether to draw a check box, and
              // Commit uses it to decide whether an unchecked state means null.
              dtp.ShowCheckBox = value;
              this.RefreshGrid();
          }

          get
          {
              return dtp.ShowCheckBox;
          }

      }

      /// <summary>
      /// Controls whether the user can use an up-down control to modify dates
      /// instead of a dropdown calendar
      /// </summary>
      [System.ComponentModel.Category("DateTimePicker"),
      System.ComponentModel.Description("Controls whether an Up-Down(spin) button is used to modify dates instead of a dropdown calendar")]
      public Boolean ShowUpDown
      {
          set
          {
              // Paint reads this to draw either a dropdown button or a pair of up and down arrows.
              dtp.ShowUpDown = value;
              this.RefreshGrid();
          }

          get
          {
              return dtp.ShowUpDown;
          }
      }

      /// <summary>
      /// When ShowCheckBox is true, determines if the checkbox is checked,
      /// indicating that the user has select an actual value in the control
      /// </summary>
      [System.ComponentModel.Category("DateTimePicker"),
      System.ComponentModel.Description("When ShowCheckBox is true, determines if the checkbox is checked, indicating that the user has selected a value")]
      public Boolean Checked
      {
          set
          {
              // Edit overwrites this from the cell value (unchecked for DBNull), so setting it
              // affects only the picker's current state and the next painted cells.
              dtp.Checked = value;
          }

          get
          {
              return dtp.Checked;
          }

      }

      /// <summary>
      /// Gets or sets a value specifying the custom date/time format string.
      /// </summary>
      [System.ComponentModel.Category("DateTimePicker"),
      System.ComponentModel.Description("The custom format string used to to format the date and/or time displayed in the control")]
      public String CustomFormat
      {
          set
          {
              // Used by getCDTPolumnFormat only when Format is Custom; the repaint updates the
              // painted text.
              dtp.CustomFormat = value;
              this.RefreshGrid();
          }

          get
          {
              return dtp.CustomFormat;
          }
      }
  

	  /// <summary>
	  /// The minimum date value the user may select in the DateTimePicker.
	  /// </summary>
	  [System.ComponentModel.Category("DateTimePicker"),
	  System.ComponentModel.Description("The minimum date selectable")]
	  public System.DateTime MinDate
	  {
		  set
		  {
              // Passed straight to the picker; Edit assigns cell values to the picker, so a stored
              // date outside MinDate..MaxDate is refused by the picker there.
              this.dtp.MinDate = value;
		  }
		  
		  get
		  {
              return this.dtp.MinDate;
		  }

	  }

	  /// <summary>
	  /// The maximum date value the user may select in the DateTimePicker.
	  /// </summary>
	  [System.ComponentModel.Category("DateTimePicker"),
	  System.ComponentModel.Description("The maximum date selectable")]
	  public System.DateTime MaxDate
	  {
		  set
		  {
              // Passed straight to the picker, which keeps its Value within MinDate..MaxDate.
              this.dtp.MaxDate = value;
		  }
		  
		  get
		  {
              return this.dtp.MaxDate;
		  }
	  }

      /// <summary>
      /// Determines whether the date/time is shown in unfocused cells using the same format 
      /// specified for focused cells
      /// </summary>
      [System.ComponentModel.Category("DateTimePicker")]
      [Description("Determine whether to show unfocused cell text in the same format as the DTP when focused (padded) or normally formatted using the given format")]
      public bool ShowDTPFormattedText
      {
          get
          {
              // Chooses between Paint_Date, which lays each field into a fixed-width slot so
              // fields line up down the column, and a single formatted string.
              return this._showDTPFormattedText;
          }
          set
          {
              this._showDTPFormattedText = value;
              this.RefreshGrid();
          }
      }

	  /// <summary>
	  /// Enables a small margin of space around the cell contents. Defaults to true.
	  /// </summary>
	  [System.ComponentModel.Category("DateTimePicker"),
	  System.ComponentModel.Description("Shows a small margin round the control when true, when false the control fills the entire cell")]
	  public Boolean ShowCellMargins
	  {
			 get 
			 {
			// Used by both Edit and Paint so the live picker and its painted copy share the same
			// inset rectangle.
			return this._showCellMargins;
			
					 
			 }

			 set 
			 {
			this._showCellMargins = value;
				 this.RefreshGrid();
			 }
		  }

      /// <summary>
      /// Determines whether the cell uses the table style colors or the user settable colors.
      /// </summary>
      [System.ComponentModel.Category("DateTimePicker")]
      [Description("Determines whether the colors in the cell are the TableStyle Colors or the user settable Colors")]
      public bool UsingTableStyleColors
      {
          get
          {
              // When true, unselected cells use the table style's ForeColor and BackColor or
              // AlternatingBackColor by row parity; when false, they use BackColor on every row.
              return this._usingTableStyleColors;
          }

          set
          {
              this._usingTableStyleColors = value;
              this.RefreshGrid();
          }
      }

      /// <summary>
      /// Determines whether the entire cell is filled with the selected back color.
      /// </summary>
      [System.ComponentModel.Category("Cell"),
      System.ComponentModel.Description("Determines whether to fill the entire cell with the selected BackColor color")]
      public bool FillCellWithBackColor
      {
          get
          {
              // Takes effect only when UsingTableStyleColors is false and the cell is neither
              // selected nor in the parent rows area; then the whole cell takes the control back
              // color.
              return this._fillCellWithBackColor;
          }
          set
          {
              this._fillCellWithBackColor = value;
              this.RefreshGrid();
          }
      }
      #endregion

      #region Events
      
      
		private void OnDataGridScroll(object sender, EventArgs e)
		{
			// Hides the live picker and hands off to SmoothScroller.StartScrolling.
			dtp.Visible = false;
			SmoothScroller.StartScrolling();
		}

		private void dtp_VisibleChanged(Object sender, EventArgs e)
		{
			Control control = (Control) sender;
			Boolean visible = control.Visible;
		}
		
	  private void dtp_ValueChanged(Object sender, EventArgs e)
	  {
		  // Only the first change per edit notifies the grid, which avoids repeated
		  // ColumnStartedEditing calls while the user types.
		  if(!CellValueChanged)
		  {
		   	CellValueChanged = true;
		   	this.ColumnStartedEditing((Control)dtp);
		  }
	  }

		/// <summary>
		/// Marks the column as being edited when the text changes during an edit.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
	  private void dtp_TextChanged(Object sender, EventArgs e)
	  {
		  // BeValid guards against changes made by Edit while loading the value; the grid is told
		  // about the edit once, on the first real change.
		  if(BeValid && !CellValueChanged)
		  {
		   	CellValueChanged = true;
		   	this.ColumnStartedEditing((Control)dtp);
		  }
	  }
		#endregion
		
		#region Edit, Commit, Abort & Concede Focus

      /// <summary>
      /// Called when the cell loses focus; hides the edit control.
      /// </summary>
      [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
      protected override void ConcedeFocus() 
      {
          // By setting the rectangle to empty it insures the control isn't visible
          dtp.Bounds = Rectangle.Empty;
      }

      /// <summary>
      /// Called by the DataGrid when an edit is cancelled.
      /// </summary>
      [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
      protected override void Abort(int rowNum) 
		{
		// Empty bounds hide the picker without writing anything, so the row keeps its stored
		// value; both flags are cleared so the next Edit starts fresh.
		dtp.Bounds = Rectangle.Empty;
		this.CellValueChanged = false;
          this.BeValid = false;
      }

      /// <summary>
      /// Called by the DataGrid to commit the edited value.
      /// </summary>
      /// <param name="source">  </param>
      /// <param name="rowNum">  </param>
      /// <returns> true </returns>
      [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
      protected override Boolean Commit(CurrencyManager source, Int32 rowNum) 
      {
          // The picker is taken off the cell before any save, whatever the outcome.
          dtp.Bounds = Rectangle.Empty;

          // Nothing typed since Edit means nothing to write; returning true lets the grid move on,
          // and the stored value stays untouched.
          if (!CellValueChanged) 
          {
              BeValid = false;
              return true;
          }
          Object value = null;
          Boolean TryingToSave = true;
          BeforeCommitEventArgs nextEvent = null;
          CommitFailedEventArgs failedEvent = null;

		    // With the check box shown and unchecked the value is DBNull; otherwise it is the
		    // picker's DateTime, boxed so both fit one variable.
		    value = (dtp.ShowCheckBox && !dtp.Checked) ? Convert.DBNull : (Object)dtp.Value;

          // Runs once unless a CommitFailed handler asks for a retry; each pass rebuilds the value
          // check and the BeforeCommit event.
          while (TryingToSave) 
          {

              try 
              {
                  // On a retry the handler's ProposedValue replaces the picker value, so a handler
                  // can correct the value before the next attempt.
                  if (failedEvent != null) value = failedEvent.ProposedValue;
				// if the text value matches NullText then store a null
					System.DateTime tmp;
					// Renders a DateTime value as a short time or short date string; when the cast
					// fails (for example the value is already DBNull) the catch leaves this
					// initial value in place.
					String DefaultValue = "777";
					try
					{
						// For instance, with a culture whose short date is M/d/yyyy and NullText
						// "1/1/2000", picking January 1, 2000 renders as "1/1/2000" and is stored
						// as DBNull below.
						tmp = (System.DateTime) value;	
				  		if(dtp.Format == DateTimePickerFormat.Time)
						DefaultValue = tmp.ToShortTimeString();
						else
						DefaultValue = tmp.ToShortDateString();
					  
					}
					catch{}
				 // A date whose short text equals NullText is saved as null, matching how Edit and
				 // Paint turn a null cell back into the NullText date.
				 if(this.NullText == DefaultValue) value = Convert.DBNull;

                  Object currentRow = source.Current;
                  Object prevValue = GetColumnValueAtRow(source, rowNum);
                  // Carries the row object, the stored value and the proposed value, so handlers
                  // can compare before and after.
                  nextEvent = new BeforeCommitEventArgs(currentRow, prevValue, value, rowNum);
                  // Handlers may set Cancel or replace ProposedValue before anything is written.
                  OnBeforeCommit(this, nextEvent);
                  // When cancelled, nothing is written and no AfterCommit is raised, but the loop
                  // still ends and the flags are still cleared.
                  if (!nextEvent.Cancel) 
                  {
                      // Writes the handler-adjusted ProposedValue, not the local value, so
                      // BeforeCommit changes reach the data source.
                      SetColumnValueAtRow(source, rowNum, nextEvent.ProposedValue);
                      // Raised only after a write that did not throw.
                      OnAfterCommit(this, currentRow, prevValue, rowNum);
                  }
                  TryingToSave = false;
              }
              catch (Exception err) 
              {
                  Object currentRow = source.Current;
                  Object prevValue = GetColumnValueAtRow(source, rowNum);
                  // The failed proposed value and the exception go to CommitFailed; a handler may
                  // set ProposedValue for the next pass.
                  failedEvent = new CommitFailedEventArgs(currentRow, prevValue, nextEvent.ProposedValue, err, rowNum);
                  OnCommitFailed(this, failedEvent);
                  // Retry true loops back to try again; false leaves the loop below.
                  TryingToSave = failedEvent.Retry;
                  
                  // Give up the save and restore the previous value.
                  if (!failedEvent.Retry) 
                  {
                      // Puts the Edit-time value back in the picker and returns true, so the grid
                      // carries on with the stored value unchanged.
                      dtp.Value = backupValue;
					  this.CellValueChanged = false;
                      this.BeValid = false;
                      return true;
                  }
              }
          }
		// Reached after a write or a cancel; each return statement in this method gives true, so
		// the grid never stays stuck on the cell because of this column.
		this.CellValueChanged = false;
          this.BeValid = false;
          return true;
      }

      /// <summary>
      /// Called by the DataGrid when the user edits a cell; positions and shows
      /// the DateTimePicker over the cell.
      /// </summary>
      /// <param name="source">  The CurrencyManager with the Data we want to edit </param>
      /// <param name="rowNum">  The row number in the Current CurrencyManagers List that this edit is pertaining to </param>
      /// <param name="bounds">  The position and size of the edit cell in the datagrid  </param>
      /// <param name="readOnly">  If the Cell is readonly or not    </param>
      /// <param name="instantText"> The text the user has pressed on the key (possibly null)    </param>
      [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
      protected override void Edit(CurrencyManager source, Int32 rowNum, Rectangle bounds, Boolean readOnly, String instantText, Boolean cellIsVisible) 
      {
          // Read-only from the grid or the column means no picker is shown at all.
          if (readOnly || this.ReadOnly) return;

		  // The data column's own ReadOnly flag and row errors can be checked only when the
		  // current item is a DataRowView.
		  if (source.Current is DataRowView)
		  {
			  DataRowView view = (DataRowView) (source.Current);
			  DataRow row = view.Row;
			  // A read-only DataColumn blocks editing the same way as a read-only column style.
			  if (row.Table.Columns[this.MappingName].ReadOnly)	return;
                      
                    if (row.HasErrors)
                    {
                        DataColumn[] cols = row.GetColumnsInError();
						// make room for the error icon
						foreach (DataColumn col in cols)
						{
							// Column names are compared in upper case, so a MappingName differing
							// only in letter case still matches.
							if (col.ColumnName.ToUpper() == this.MappingName.ToUpper())
							{
								// The error icon takes 15 px: left to right it sits on the left,
								// so X moves in and width shrinks (X 100, W 120 becomes X 115, W
								// 105); right to left only the width shrinks.
								if (this.dtp.RightToLeft == System.Windows.Forms.RightToLeft.No)
								{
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
                  }

          Object currentRow = source.Current;
          Object prevValue = GetColumnValueAtRow(source, rowNum);
          // Raised before the picker moves; a handler can set ReadOnly to stop the edit after the
          // static checks have passed.
          CellEditEventArgs nextEvent = new CellEditEventArgs(currentRow, prevValue, rowNum, false);
          OnCellEdit(this, nextEvent);
          if (nextEvent.ReadOnly) 
          {
              // we give them back their focus, no screwing with columns the user cant edit!
              dtp.Focus(); // set focus to the text box so the user can copy the text still. 
              // Leaves the picker where it was and its flags unset, so a later Commit finds no
              // change and writes nothing.
              return;
          }
		  // The grid passes false when the cell is scrolled out of view; then the picker is hidden
		  // instead of being placed.
		  if (cellIsVisible)
		  {
			  // Change the location and size of the edit control.
			  Rectangle ctlBounds = bounds;
			  if (_showCellMargins) 
			  {
			  // Same inset Paint uses, so the live picker sits exactly over its painted copy.
			  ctlBounds.X += delta;
			  ctlBounds.Y += verticalDelta;
			  ctlBounds.Height -= (verticalDelta*2);
			  ctlBounds.Width -= (delta*2);
			  }			  
			  dtp.Bounds= ctlBounds;
			  // Show the text box in the appropriate location.
			  dtp.Visible = true;
			  // Read after the picker is placed; the value decides both the picker date and the
			  // check box state.
			  Object value = GetColumnValueAtRow(source, rowNum);
                      // A null cell shows the date parsed from NullText, or the current time when
                      // NullText does not parse as a date.
                      if( value is System.DBNull) 
                      {
                          try 
                          {
                              dtp.Value = System.Convert.ToDateTime(this.NullText);
                          }
                          catch { dtp.Value = System.DateTime.Now; }
                      }
                      else dtp.Value = (DateTime) value;             
		  

			  // Checked is set after Value, so a null cell opens with the box unchecked while
			  // still showing the NullText date.
			  dtp.Checked = !(value is System.DBNull);

			  // make sure the backup reflects the real val
			  this.backupValue = dtp.Value;

			  // Set only now, after loading, so the TextChanged events raised by assigning Value
			  // above are not counted as user edits.
			  this.BeValid = true;
			  dtp.Focus();
			  editRow = rowNum;
		  }
		  else
		  {
				dtp.Visible = false;
		  }
	  }

		#endregion
        #region Measuring (Height, Width)
      /// <summary>
      /// Gets the minimum required height for the cell: the height of the
      /// DateTimePicker plus the vertical margin.
      /// </summary>
      [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
      protected override int GetMinimumHeight()
      {
					// Adds one vertical margin to the picker height, so a 20 px picker gives rows
					// at least 21 px tall.
					return (int)dtp.Height + verticalDelta;
      }

      /// <summary>
      /// Gets the preferred height for the cell; matches the minimum height.
      /// </summary>
      [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
      protected override int GetPreferredHeight(Graphics g, Object value)
      {
					// Same as GetMinimumHeight, independent of the value, so every row gets one
					// height.
					return (int)dtp.Height + verticalDelta;
      }

      /// <summary>
      /// Gets the preferred size for the cell: the measured text plus the margins
      /// and room for the dropdown button.
      /// </summary>
      [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
      protected override Size GetPreferredSize(Graphics g, Object value)
      {
          // Measures the picker's current text, not the value passed in, so the result follows the
          // last loaded date and the grid font.
          try 
          {

              //Get the display text from the CDTP
				  SizeF stringsize = g.MeasureString(dtp.Text, DataGridTableStyle.DataGrid.Font);

              //cast it as a size Ceiling the values so no cutting off viewing
				  Size preferredsize = Size.Ceiling(stringsize);

				  // Adds both horizontal margins plus 1 px for solid grid lines; a 60.3 by 13.2
				  // measurement becomes 61 by 14, then 66 wide, then 96 with the button room, and
				  // 16 tall.
				  preferredsize.Width = preferredsize.Width + ((delta*2) + ((DataGridTableStyle.GridLineStyle == DataGridLineStyle.Solid) ? 1 : 0));
				  // room for the dropdown button
				  preferredsize.Width += 30; 
				  // Height gets both vertical margins, matching the inset Edit and Paint apply.
				  preferredsize.Height += (verticalDelta*2);

              // Return the size with our value plus the grid lines
              return preferredsize;
          }
          catch { return new Size(35, this.GetMinimumHeight()); }
      }

        #endregion

        #region Drawing

      /// <summary>
      /// Hands the DataGrid to the DataGridDateTimePicker.
      /// </summary>
      /// <param name="value"> DataGrid that contains the column </param>
      [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
      protected override void SetDataGridInColumn(DataGrid value)
      {
          // A null grid does nothing, so the picker keeps its previous grid.
          if (value != null)
          {
			   // Hands the grid to the picker (a DataGridDateTimePicker) before anything else
			   // here.
			   this.dtp.SetDataGrid(value);
               
               // Outside design mode, a change to the table style's ReadOnly repaints the column
               // so the disabled look follows it.
               if (!this.DesignMode && this.DataGridTableStyle != null)
                  this.DataGridTableStyle.ReadOnlyChanged += new EventHandler(this.InvalidateDataGrid);
          }
      }
		

      /// <summary>
      /// Draws the cell value within the cell bounds.
      /// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
      protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, Int32 rowNum) 
		{
		// Forwards with left-to-right layout.
		Paint(g, bounds, source, rowNum, false);
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, Int32 rowNum, Boolean alignToRight) 
		{
		// define the default brushes off the datagrid
		SolidBrush backBrush = new SolidBrush(DataGridTableStyle.ForeColor);
		// Builds default brushes from the table style and passes them to the full overload, which
		// does all the drawing.
		SolidBrush foreBrush = new SolidBrush(DataGridTableStyle.ForeColor);
		this.Paint(g, bounds, source, rowNum, backBrush, foreBrush, alignToRight);
		}

      /// <summary>
      /// Draws the cell value within the cell bounds.
      /// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, Int32 rowNum, Brush backBrush, Brush foreBrush, Boolean alignToRight) 
      {
          // The brushes must be SolidBrush instances; their colors seed the cell colors that
          // CellPaint handlers can change.
          Color CellBackColor = ((SolidBrush)backBrush).Color;
          Color CellForeColor = ((SolidBrush)foreBrush).Color;
          Color ControlBackColor = ((SolidBrush)backBrush).Color;
          // A cell counts as selected when the grid passed exactly the table style's selection
          // colors.
          bool IsSelected = ControlBackColor == DataGridTableStyle.SelectionBackColor && CellForeColor == DataGridTableStyle.SelectionForeColor;

          bool inRowArea = false;
          Point hitTestPoint = new Point(bounds.X,bounds.Y);
          // Hit-tests the cell's top-left corner to tell whether this cell is being drawn in the
          // parent rows area.
          DataGrid.HitTestInfo hits = DataGridTableStyle.DataGrid.HitTest(hitTestPoint);
          inRowArea = (hits.Type == DataGrid.HitTestType.ParentRows);
      
          // Stays true unless VisibleInParentRow is false and the cell is in the parent rows area;
          // only then is the picker look suppressed.
          bool removeRowArea = true;
          if(!this._visibleInParentRow) 
          {
              // this is if we dont want it shown in the parent row
              if(inRowArea) removeRowArea = false;
          }
      
          bool isReadOnly = false;
          if (DisabledWhenReadOnly)
          {
              // Any one of table style, column, or grid being read-only draws the cell disabled.
              isReadOnly = this.DataGridTableStyle.ReadOnly || this.ReadOnly || DataGridTableStyle.DataGrid.ReadOnly;
              
              if (!isReadOnly)
              {
                  if (source.Current is DataRowView)
                  {
                      DataRowView view = (DataRowView) (source.Current);
                      DataRow row = view.Row;
                      // The DataColumn's ReadOnly is checked last, and only for DataRowView
                      // sources.
                      isReadOnly = row.Table.Columns[this.MappingName].ReadOnly;
                  }
              }
          }
            
          // fix for error symbol colliding
          if (!alignToRight && (source.Current is DataRowView))
          {
              // Reads row rowNum from the list, since the painted row is not necessarily the
              // current one.
              DataRowView view = (DataRowView) (source.List[rowNum]);
              DataRow row = view.Row;
              if(row.HasErrors) 
              { 
                  DataColumn[] cols = row.GetColumnsInError(); 
                  // make room for the error icon
                  foreach(DataColumn col in cols) 
                  { 
                      // Each matching error column takes 15 px from the right of the painted area;
                      // this is done only for left-to-right layout.
                      if(col.ColumnName.ToUpper() == this.MappingName.ToUpper()) bounds.Width -= 15; 
                  } 
              } 
          }

          // the format the date is shown in
          string strText = getCDTPolumnFormat(this.dtp);
          // save it for when its not selected.
          string unSelectedString = this.dtp.Text;
          
          
          // The painted date comes from the data, not the picker, since one picker serves every
          // row.
          Object value = GetColumnValueAtRow(source, rowNum);
          DateTime tmpDateTime = DateTime.Now;
          if( value is System.DBNull) 
          {
              // Null cells paint the NullText date; when it does not parse, tmpDateTime keeps
              // DateTime.Now and the text uses the current time too.
              value = NullText;
              try 
              {
                  tmpDateTime = System.Convert.ToDateTime(value);
                  unSelectedString = tmpDateTime.ToString(strText);
              }
              catch { unSelectedString = System.DateTime.Now.ToString(strText); }
          }
          else 
          {
              tmpDateTime = (DateTime) value;
              // Formats with the same pattern the picker uses, so the unfocused text matches what
              // the picker would show.
              unSelectedString = tmpDateTime.ToString(strText);
          }

          
          // Move text down and to the right by the margins
          Rectangle ctlBounds = bounds;
          // Same inset as Edit, so the painted picker lines up with the live one.
          if (_showCellMargins) 
          {
              ctlBounds.X += delta;
              ctlBounds.Y += verticalDelta;
              ctlBounds.Height -= (verticalDelta*2);
              ctlBounds.Width -= (delta*2);
          }

          // Copy of the cell bounds used only for clipping, so row headers are not painted over.
          Rectangle boundsTemp = bounds;
          //sets clipping area to avoid row headers

          int rowHeadersWidth = DataGridTableStyle.RowHeaderWidth;

          // Row headers may overlap a partly scrolled-off cell; the clip is trimmed to stay out of
          // them.
          if( DataGridTableStyle.RowHeadersVisible ) 
          {

              if( alignToRight ) 
              {
                  // Right to left the headers sit on the right: with grid width 400, header 35, X
                  // 300, W 80, the right edge 380 passes 365, so width becomes 400-35-300-2 = 63.
                  if( (boundsTemp.X + boundsTemp.Width) > (DataGridTableStyle.DataGrid.Width - rowHeadersWidth))
                  {
                      // keep the cell clear of the row headers on the right
                      boundsTemp.Width = DataGridTableStyle.DataGrid.Width - rowHeadersWidth - boundsTemp.X - 2;
                  }
              }
              else 
              {
                  // Left to right, a cell starting inside the headers is clipped from 2 px past
                  // them: header 35, X 20 gives a clip X of 37.
                  if( boundsTemp.X < rowHeadersWidth ) 
                  {
                      boundsTemp.X = (rowHeadersWidth + 2);
                  }
              }
          }
          g.SetClip(boundsTemp);
          // First fill with the grid's back brush, before CellPaint can change the color.
          g.FillRectangle(backBrush, bounds);


          // Selected cells and parent row cells keep the colors the grid passed in.
          if(!inRowArea && !IsSelected)
          {
              if (UsingTableStyleColors)
              {
                  CellForeColor = this.DataGridTableStyle.ForeColor;
                  // Odd rows take AlternatingBackColor and even rows BackColor, so row 3 gets the
                  // alternating color.
                  if ((rowNum%2) != 0)
                      ControlBackColor = DataGridTableStyle.AlternatingBackColor;
                  else ControlBackColor = DataGridTableStyle.BackColor;
              }
              else
              {
                  // Without table style colors every row gets BackColor, and the whole cell is
                  // filled with it only when FillCellWithBackColor is set.
                  ControlBackColor = DataGridTableStyle.BackColor;
                  CellForeColor = DataGridTableStyle.ForeColor;
                  if (this._fillCellWithBackColor)
                      CellBackColor = ControlBackColor;
              }
          }

          Object targetControl = source.List[rowNum];
          Object hackCellValue = GetColumnValueAtRow(source, rowNum);

          // Handlers receive the row object, the raw cell value and all three colors, and may
          // change the colors before drawing.
          CellPaintEventArgs nextEvent = new CellPaintEventArgs(targetControl,
              hackCellValue, rowNum, CellBackColor, CellForeColor,
              ControlBackColor, IsSelected, inRowArea);
          this.OnCellPaint(this, nextEvent);

          // The cell is refilled in case a handler changed CellBackColor.
          backBrush = new SolidBrush(nextEvent.CellBackColor);
          g.FillRectangle(backBrush, bounds);

          // Control colors from the event drive the text and the painted picker face from here on.
          foreBrush = new SolidBrush(nextEvent.ControlForeColor);
          backBrush = new SolidBrush(nextEvent.ControlBackColor);

          StringFormat format = Tortevio.ColumnStyles.S1.StringFormatter.CreateStringFormat(false, ContentAlignment.TopLeft, false);
          // Text area for the two text-only modes: 4 px in from each side of the margin rectangle.
          Rectangle ctlBoundsLocal = ctlBounds;
          ctlBoundsLocal.X += 4;
          ctlBoundsLocal.Y += 4;
          ctlBoundsLocal.Width -= 8;
          ctlBoundsLocal.Height -= 8;
          // Three modes: the picker look when AlwaysVisible applies to this cell, then
          // slot-aligned text, then one plain string.
          if (this._alwaysVisible && removeRowArea != false)
          {
              Paint_DTP_Representation(g, ctlBounds, foreBrush, backBrush, unSelectedString, format, this.dtp, strText, tmpDateTime, isReadOnly);
          }
          else if(this._showDTPFormattedText)
          {
              // snip off the scroll bar.
              boundsTemp.Width -= 2;
              // The clip is narrowed by 2 px before the text-only date is drawn.
              g.SetClip(boundsTemp); 
              this.Paint_Date(g, foreBrush, tmpDateTime, strText, ctlBoundsLocal, isReadOnly);
          }
          else
          {
              S1.WindowsThemeSupport.DrawText(g, unSelectedString,this.DataGridTableStyle.DataGrid.Font, foreBrush, ctlBoundsLocal, format, isReadOnly);
          }
          // Clears the clip so the grid's later drawing is not limited to this cell.
          g.ResetClip();
      }
        private void Paint_DTP_Representation(Graphics g, 
            Rectangle bounds, 
            Brush foreBrush, 
            Brush backBrush, 
            string text, 
            StringFormat format,
            DateTimePicker picker,
            string dateFormat,
            DateTime theDateTime,
            bool readOnly)
        {
            // May be replaced with a gray brush below when the check box is unchecked.
            Brush foreColor = foreBrush;

            Rectangle txtBounds = bounds;
            // use the picker's height for the drawn control
            txtBounds.Height = picker.Height;
            // The face is as tall as the real picker, so the copy matches it even in taller rows.
            g.FillRectangle(backBrush, txtBounds);

            // Border is drawn with the disabled look when readOnly is true.
            S1.WindowsThemeSupport.DrawControlBorderRectangle(g, txtBounds, readOnly);

            // Content area 2 px inside the border; the clip below keeps text and buttons off the
            // border.
            Rectangle txtBounds2 = this.getUsableRectL(txtBounds);

            // Intersects with the row-header clip already set by Paint instead of replacing it.
            g.SetClip(txtBounds2, CombineMode.Intersect);
            if (picker.ShowCheckBox)
            {
                Rectangle boundsTmp = txtBounds;

                boundsTmp.X += 4;
                boundsTmp.Y += 4;
                // An 11 by 11 box placed 4 px in from the face's top-left corner.
                boundsTmp.Width = 11;
                boundsTmp.Height = 11;

                S1.WindowsThemeSupport.DrawCheckBoxRectangle(g, boundsTmp,  (picker.Checked? ButtonState.Checked : ButtonState.Normal), readOnly);

                // Text starts 13 px further right so it clears the box.
                txtBounds2.X += 13;

                // An unchecked box means the value is null, so the date is drawn in GrayText.
                if(!picker.Checked) foreColor = new SolidBrush(System.Drawing.Color.FromKnownColor(KnownColor.GrayText));
            
            }

            // A further 2 px inset so text does not touch the border.
            txtBounds2.X += 2; txtBounds2.Y += 2;
            if (this._showDTPFormattedText)
            {
                // Slot layout keeps fields aligned with rows above and below, since each field has
                // a fixed width.
                Paint_Date(g, foreColor, theDateTime, dateFormat, txtBounds2, readOnly);
            }
            else     
            {
            S1.WindowsThemeSupport.DrawText(g, text, picker.Font, foreColor, txtBounds2, format, readOnly);
            }

            // now we need to draw the up down control...
            Rectangle updown = txtBounds;
            // A 16 px button ending 2 px before the right edge: X 10, W 150 gives a button at X
            // 142.
            updown.X = (updown.X + updown.Width) - 18;
            updown.Width = 16;
            // Inset 2 px top and bottom, so a 20 px face gives a 16 px button.
            updown.Y += 2;
            updown.Height -=4;
            if (!picker.ShowUpDown)
            {
                // Dropdown look when the picker uses its calendar dropdown.
                S1.WindowsThemeSupport.DrawControlComboButtonRectangle(g, updown, readOnly, true);
            }
            else
            {
                // Up-down look: a light background 18 px wide starting 1 px left of the button
                // slot, then two arrow buttons.
                Rectangle updownTop = updown;
                updownTop.X -=1;
                SolidBrush updownScrollBack = new SolidBrush(Color.FromKnownColor(KnownColor.ControlLight));

                updownTop.Width+=2;
                g.FillRectangle(updownScrollBack, updownTop);

                // The top arrow gets the upper half: for a 16 px slot it is 8 px tall.
                updownTop.Height -= updown.Height / 2;

                S1.WindowsThemeSupport.DrawScrollButton(g, updownTop, ScrollButton.Up, readOnly);
                // The bottom arrow starts half the height plus 1 px lower, 9 px for a 16 px slot.
                updownTop.Y += (updown.Height / 2) + 1;
                S1.WindowsThemeSupport.DrawScrollButton(g, updownTop, ScrollButton.Down, readOnly);

            }
        }

        private Rectangle getUsableRectL(Rectangle bounds)
        {
            // Shrinks 2 px on every side: a 150 by 20 rectangle becomes 146 by 16 at X+2, Y+2.
            Rectangle retVal = new Rectangle(bounds.X+2, bounds.Y +2, bounds.Width-4, bounds.Height-4);
            return retVal;
        }

        private string getCDTPolumnFormat(System.Windows.Forms.DateTimePicker picker)
        {
            // Patterns come from the current culture, so painted text follows the same regional
            // settings as the picker.
            DateTimeFormatInfo dateTimeFormat = (DateTimeFormatInfo)CultureInfo .CurrentCulture .GetFormat(typeof(System.Globalization .DateTimeFormatInfo )); 
    
            // Time format uses the long time pattern, which includes seconds when the culture's
            // pattern does.
            switch(picker.Format)
            {
            case DateTimePickerFormat.Long :
                return dateTimeFormat.LongDatePattern;
            case DateTimePickerFormat.Short :
                return dateTimeFormat.ShortDatePattern;
            case DateTimePickerFormat.Time :
                return dateTimeFormat.LongTimePattern;
            case DateTimePickerFormat.Custom :
                // Custom returns the picker's CustomFormat as is, so Paint_Date parses exactly
                // what the user configured.
                return picker.CustomFormat;
            }
            
            // Reached for any Format outside the four handled cases.
            return dateTimeFormat.LongDatePattern;
        }

        private void Paint_Date(Graphics g, Brush foreBrush, DateTime theDateTime, string dateFormat, Rectangle textBounds, bool readOnly)
        { 
            // draws the date token by token, each in a fixed width slot
            DateTimeFormatInfo dateTimeFormat = (DateTimeFormatInfo)CultureInfo .CurrentCulture .GetFormat(typeof(System.Globalization .DateTimeFormatInfo )); 
    
            // Uses the picker's font, so the painted copy matches the live control.
            Font theFont = ((System.Windows.Forms.Control)this.dtp).Font;
			StringFormat leftFormat = new StringFormat();
			leftFormat= StringFormat.GenericTypographic;
            // Trailing spaces are measured, so spaces inside literals take up room.
            leftFormat.FormatFlags = StringFormatFlags.MeasureTrailingSpaces;
            leftFormat.Alignment = StringAlignment.Near;

			StringFormat centerFormat = new StringFormat(leftFormat );
			// Names of days and months are centered inside their fixed-width slots.
			centerFormat.Alignment = StringAlignment.Center;
            centerFormat.FormatFlags = StringFormatFlags.MeasureTrailingSpaces;

            StringFormat rightFormat =  new StringFormat(centerFormat);
            // Numbers are right aligned in their slots, so "5" and "15" end at the same X.
            rightFormat.Alignment = StringAlignment.Far;
            rightFormat.FormatFlags = StringFormatFlags.MeasureTrailingSpaces;

            PointF sizeOrigin = new PointF(0, 0);

			// add one pixel to everything on older systems
			float increasedOssSizeFix = 0;
			// On OS versions with a major number below 5, every measured slot width gets 1 extra
			// pixel.
			if (Environment.OSVersion.Version.Major < 5)
			{
				increasedOssSizeFix = 1;
			}

			
            // Two numbers
            SizeF twoIntSize = g .MeasureString("99" , theFont, sizeOrigin, rightFormat    );
			// Every one- or two-digit field uses the width of "99", so fields keep their place
			// whatever the digits.
			twoIntSize.Width += increasedOssSizeFix;

            // Four Numbers
            SizeF fourIntSize = g .MeasureString("9999" , theFont , sizeOrigin , rightFormat     );
			// Four-digit years use the width of "9999".
			fourIntSize.Width += increasedOssSizeFix;

            // Max Width Day of Week
            SizeF dddMaxSize = new SizeF(0, 0);
            // Takes the widest abbreviated day name, so every day name gets the same slot and
            // later fields do not shift.
            foreach(string day in dateTimeFormat.AbbreviatedDayNames )
            {
                SizeF curSize = g .MeasureString(day, theFont, sizeOrigin, centerFormat   );
                if (curSize.Width > dddMaxSize.Width) dddMaxSize = curSize;
            }

            dddMaxSize.Width += increasedOssSizeFix;

            // Max Width "dddd"
            SizeF ddddMaxSize = new SizeF(0, 0);
            // Same widest-name measure for full day names.
            foreach(string day in  dateTimeFormat.DayNames )
            {
                SizeF curSize = g .MeasureString(day, theFont, sizeOrigin, centerFormat   );
                if (curSize .Width > ddddMaxSize .Width)  ddddMaxSize = curSize;
            }
			ddddMaxSize.Width += increasedOssSizeFix;

            //  Max Width "MMM"
            SizeF MMMMaxSize = new SizeF(0, 0);
            // Widest abbreviated month name sets the slot for "MMM".
            foreach(string month in dateTimeFormat .AbbreviatedMonthNames )
            {
                SizeF curSize = g .MeasureString(month, theFont, sizeOrigin, centerFormat   );
                if (curSize .Width > MMMMaxSize .Width)  MMMMaxSize = curSize;
            }
			MMMMaxSize.Width += increasedOssSizeFix;

            //  Max Width "MMMM"
            SizeF MMMMMaxSize = new SizeF(0, 0);
            // Widest full month name sets the slot for "MMMM".
            foreach(string month in dateTimeFormat.MonthNames )
            {
                SizeF curSize = g .MeasureString(month, theFont, sizeOrigin, centerFormat   );
                if (curSize .Width > MMMMMaxSize .Width)  MMMMMaxSize = curSize;
            }

            // Drawing starts at the text rectangle's corner; each token returns its right edge,
            // which becomes the next token's X.
            PointF origin = new PointF((float)textBounds.X, (float)textBounds.Y);
			MMMMMaxSize.Width += increasedOssSizeFix;

            int cur = 0;
            string theFoo = string.Empty , countedFoo = string.Empty , stringToCount = string.Empty ;
            // Splits the format into tokens: a quoted literal, or a run of one repeated character;
            // "dd/MM/yyyy" gives "dd", "/", "MM", "/", "yyyy".
            for(int max = dateFormat .Length -1 ; cur <= max ; cur ++)
            {
                theFoo = dateFormat .Substring(cur, 1);

                countedFoo = theFoo;
                // A quote starts a literal taken up to and including the closing quote: in "d 'de'
                // MMMM" the token is "'de'".
                if(countedFoo == "'")
                {
                    cur ++;
                    int end = dateFormat .IndexOf(countedFoo, cur);
                    
                    if(end > 0)
                    {
                        theFoo += (dateFormat .Substring (cur, end - cur + 1));
                        cur = end;
                    }

                    // With no closing quote, the rest of the format after the quote becomes one
                    // literal and the loop ends.
                    if(end == -1)
                    {
                        theFoo = dateFormat.Substring(cur, max - cur + 1);
                        cur = max;
                    }
                }
                
                // Runs of the same character are gathered into one token, so "yyyy" is drawn as
                // one field.
                if(cur < max)
                {
                    stringToCount  = dateFormat .Substring( cur + 1, 1);
                    while(stringToCount  == countedFoo )
                    {
                        theFoo += stringToCount;
                        cur ++;
                        // Reading stops at the last character; null ends the run because it can
                        // never equal countedFoo.
                        if(cur < max) 
                        {
                            stringToCount  = dateFormat .Substring( cur + 1, 1);
                        }
                        else stringToCount  = null;
                    }
                }

                // Draws the token at the current X and moves X to the token's right edge.
                origin .X = MeasureAndPaintToken(
                    dateTimeFormat, 
                    g, 
                    sizeOrigin, 
                    origin, 
                    theFont, 
                    foreBrush, 
                    leftFormat, 
                    centerFormat, 
                    rightFormat, 
                    twoIntSize, 
                    fourIntSize, 
                    dddMaxSize, 
                    ddddMaxSize, 
                    MMMMaxSize, 
                    MMMMMaxSize, theDateTime, theFoo, readOnly);
                
                // Cleared so the next token starts empty.
                theFoo = string.Empty;
            }
        }
        private float MeasureAndPaintToken(
                    DateTimeFormatInfo dtfi,
                    Graphics g,
                    PointF origin,
                    PointF boundsOrigin,
                    Font theFont, 
                    Brush foreBrush,
                    StringFormat leftFormat,
                    StringFormat centerFormat, 
                    StringFormat rightFormat, 
                    SizeF twoIntSize, 
                    SizeF fourIntSize, 
                    SizeF dddMaxSize, 
                    SizeF ddddMaxSize, 
                    SizeF MMMMaxSize, 
                    SizeF MMMMMaxSize, DateTime theDateTime, string token, bool readOnly)
        {
            // Empty rectangle at the drawing point; each case replaces it with the token's slot,
            // and its Right is returned.
            RectangleF printRect = new RectangleF(boundsOrigin, new SizeF(0f, 0f));

            string removeThis = "'";
            // Quotes are removed only to test whether the literal is all spaces.
            string deFoo = token.Trim(removeThis .ToCharArray());
			
	  		// A blank literal of two or more spaces only moves X; for three spaces it measures the
	  		// spaces between quotes, so they count, then takes off one quote width.
	  		if(deFoo.Length > 1 && string.Compare(deFoo,new string(' ', deFoo.Length)) == 0)
            {
                deFoo = removeThis + deFoo + removeThis;

                SizeF deFooSize = g .MeasureString(deFoo, theFont );
                SizeF removeThisSize = g .MeasureString(removeThis, theFont );

                deFooSize .Width -= removeThisSize .Width;

                printRect = new RectangleF(boundsOrigin , deFooSize );
                return printRect .Right;
            }

	 		// Runs longer than the standard specifier are cut back: "hhh" becomes "hh" and "ddddd"
	 		// becomes "dddd", while "ddd" stays as written.
	 		if(token.Length > 2)
            {
                switch(token .Substring (0 , 2))
                {
                    case "gg" :
                        token = "gg";
                        break;
                    case "hh" :
                        token = "hh";
                        break;
                    case "HH" :
                        token = "HH";
                        break;
                    case "mm" :
                        token = "mm";
                        break;
                    case "ss" :
                        token = "ss";
                        break;
                    case "tt" :
                        token = "tt";
                        break;
                    case "dd" :
                        if(token .Length > 4)
                            token = "dddd";
                        break;
                }
            }
            
            switch(token)
            {
                case "gg":
                case "g":
                    // An era specifier takes the width of a single space and draws only that
                    // space.
                    string str1 = " ";

                    printRect = new RectangleF(boundsOrigin, g .MeasureString(str1, theFont, origin, rightFormat ));
                    S1.WindowsThemeSupport.DrawText (g, str1, theFont, foreBrush, printRect, rightFormat, readOnly);
                break;
                case "t":
                    // Single "t" draws only the first character of the designator; an empty
                    // designator stays empty and takes no width.
                    string str3 = theDateTime.ToString("tt");
                    str3 = str3.Length > 0 ? str3.Substring(0, 1) : str3;

                    printRect = new RectangleF(boundsOrigin, g.MeasureString(str3, theFont, origin, rightFormat));
                    S1.WindowsThemeSupport.DrawText(g, str3, theFont, foreBrush, printRect, rightFormat, readOnly);
                break;
                case "tt":
                    string str4 = theDateTime.ToString("tt");

					printRect = new RectangleF(boundsOrigin, g.MeasureString(str4, theFont, origin, rightFormat));
                    S1.WindowsThemeSupport.DrawText(g, str4, theFont, foreBrush, printRect, rightFormat, readOnly);
                    break;
                case "s":
                    // Numeric fields share the "99" slot and are right aligned, so minutes line up
                    // across rows.
                    printRect = new RectangleF(boundsOrigin, twoIntSize);
                    string str31 = theDateTime.Second.ToString("#0");

                    S1.WindowsThemeSupport.DrawText (g, str31, theFont, foreBrush, printRect, rightFormat, readOnly);
                    break;
                case "ss":
                    printRect = new RectangleF(boundsOrigin, twoIntSize);
                    string str32 = theDateTime .Second .ToString("00");

                    S1.WindowsThemeSupport.DrawText (g, str32, theFont, foreBrush, printRect, rightFormat, readOnly);
                    break;
                case "m":
                    printRect = new RectangleF(boundsOrigin, twoIntSize);
                    string str33 = theDateTime .Minute .ToString("#0");

                    S1.WindowsThemeSupport.DrawText (g, str33, theFont, foreBrush, printRect, rightFormat, readOnly);
                    break;
                case "mm":
                    printRect = new RectangleF(boundsOrigin, twoIntSize);
                    string str34 = theDateTime .Minute .ToString("00");

                    S1.WindowsThemeSupport.DrawText (g, str34, theFont, foreBrush, printRect, rightFormat, readOnly);
                    break;
                case "h":
                    printRect = new RectangleF(boundsOrigin, twoIntSize);
                    // "h" gets the 12-hour value through "hh" and then drops the leading zero: 09
                    // becomes "9".
                    string str35 = theDateTime.ToString("hh");
                    int str3int = Convert.ToInt32(str35);
                    str35 = str3int.ToString("#0");

                    S1.WindowsThemeSupport.DrawText (g, str35, theFont, foreBrush, printRect, rightFormat, readOnly);
                    break;
                case "hh":
                    printRect = new RectangleF(boundsOrigin, twoIntSize);
                    // "hh" draws the 12-hour value with leading zero, 9 PM as "09".
                    string str36 = theDateTime.ToString("hh");
                    S1.WindowsThemeSupport.DrawText (g, str36, theFont, foreBrush, printRect, rightFormat, readOnly);
                    break;
                case "H":
                    printRect = new RectangleF(boundsOrigin, twoIntSize);
                    string str37 = theDateTime.Hour.ToString("#0");

                    S1.WindowsThemeSupport.DrawText (g, str37, theFont, foreBrush, printRect, rightFormat, readOnly);
                    break;
                case "HH":
                    printRect = new RectangleF(boundsOrigin, twoIntSize);
                    // "HH" draws 24-hour time with a leading zero, 9 PM as "21".
                    string str38 = theDateTime.Hour.ToString("00");

                    S1.WindowsThemeSupport.DrawText (g, str38, theFont, foreBrush, printRect, rightFormat, readOnly);
                    break;
                case "d":
                    printRect = new RectangleF(boundsOrigin, twoIntSize);
                    string str39 = theDateTime.Day.ToString("#0");
                    S1.WindowsThemeSupport.DrawText (g, str39, theFont, foreBrush, printRect, rightFormat, readOnly);
                    break;
                case "dd":
                    printRect = new RectangleF(boundsOrigin, twoIntSize);
                    string str3A = theDateTime.Day.ToString("00");
                
                    S1.WindowsThemeSupport.DrawText (g, str3A, theFont, foreBrush, printRect, rightFormat, readOnly);
                    break;
                case "ddd":
                    printRect = new RectangleF(boundsOrigin, dddMaxSize);
                    // DayOfWeek counts from Sunday as 0, which matches the order of the culture's
                    // day name arrays.
                    string str3B = dtfi.AbbreviatedDayNames[ (int)theDateTime.DayOfWeek];

                    S1.WindowsThemeSupport.DrawText (g, str3B, theFont, foreBrush, printRect, centerFormat, readOnly);
                    break;
                case "dddd":
                    printRect = new RectangleF(boundsOrigin, ddddMaxSize);
                    string str3C = dtfi.DayNames[ (int)theDateTime.DayOfWeek];

                    S1.WindowsThemeSupport.DrawText (g, str3C, theFont, foreBrush, printRect, centerFormat, readOnly);
                    break;
                case "M":
                    printRect = new RectangleF(boundsOrigin, twoIntSize);
                    string str3D = theDateTime.Month.ToString("#0");

                    S1.WindowsThemeSupport.DrawText (g, str3D, theFont, foreBrush, printRect, rightFormat, readOnly);
                    break;
                case "MM":
                    printRect = new RectangleF(boundsOrigin, twoIntSize);
                    string str3E = theDateTime.Month.ToString("00");

                    S1.WindowsThemeSupport.DrawText (g, str3E, theFont, foreBrush, printRect, rightFormat, readOnly);
                    break;
                case "MMM":
                    printRect = new RectangleF(boundsOrigin, MMMMaxSize);
                    // Month counts from 1 but the name arrays from 0, hence Month - 1.
                    string str3F = dtfi.AbbreviatedMonthNames[ theDateTime.Month - 1];

                    S1.WindowsThemeSupport.DrawText (g, str3F, theFont, foreBrush, printRect, centerFormat, readOnly);
                    break;
                case "MMMM":
                    printRect = new RectangleF(boundsOrigin, MMMMMaxSize);
                    string str40 = dtfi.MonthNames[ theDateTime.Month - 1];

                    S1.WindowsThemeSupport.DrawText (g, str40, theFont, foreBrush, printRect, centerFormat, readOnly);
                    break;
                case "y":
                    printRect = new RectangleF(boundsOrigin, twoIntSize);
                    // Takes characters 2 and 3 of the year text and drops a leading zero: 2024
                    // gives "24", 2005 gives "5".
                    string str41 = theDateTime.Year.ToString();
                    str41 = str41.Substring(2, 2);
                    int int1 = Convert.ToInt32(str41);
                    str41 = int1.ToString("#0");
                    S1.WindowsThemeSupport.DrawText (g, str41, theFont, foreBrush, printRect, rightFormat, readOnly);
                    break;
                case "yy":
                    printRect = new RectangleF(boundsOrigin, twoIntSize);
                    string str42 = theDateTime.Year.ToString();
                    str42 = str42.Substring(2, 2);
                    int int2 = Convert.ToInt32(str42);
                    // Same two digits padded: 2005 gives "05".
                    str42 = int2.ToString("00");

                    S1.WindowsThemeSupport.DrawText (g, str42, theFont, foreBrush, printRect, rightFormat, readOnly);
                    break;
                case "yyy":
                case "yyyy":
                    // "yyy" and "yyyy" both draw the full year padded to four digits in the "9999"
                    // slot.
                    printRect = new RectangleF(boundsOrigin, fourIntSize);
                    int year = theDateTime.Year;
                    string str43 = year.ToString("0000");

                    S1.WindowsThemeSupport.DrawText (g, str43, theFont, foreBrush, printRect, rightFormat, readOnly);
                    break;
                case ":":
                case ",":
                    // Separators are measured and widened by 1 px so they do not get clipped.
                    printRect = new RectangleF(boundsOrigin, g .MeasureString(token, theFont, origin, rightFormat ));
                    printRect.Width +=1;

                    // drawn left aligned so the separator shows up
                    S1.WindowsThemeSupport.DrawText (g, token, theFont, foreBrush, printRect, leftFormat, readOnly);
                    break;
                case " ":
                    // A lone space is measured with the default format, giving it a nonzero width.
                    printRect = new RectangleF(boundsOrigin, g .MeasureString(token, theFont ));
                    S1.WindowsThemeSupport.DrawText (g, token, theFont, foreBrush, printRect, leftFormat, readOnly);
                    break;
                default:
                    // Other literals, such as "/" or quoted text, lose their quotes; the width is
                    // measured before trailing spaces are trimmed, so the spacing is kept.
                    token = token.Trim(removeThis .ToCharArray());
                    printRect = new RectangleF(boundsOrigin, g.MeasureString(token, theFont, origin, leftFormat));
                    printRect.Width += 1; // this is to add for end characters not showing up issue
                    token = token.TrimEnd(null);


                    S1.WindowsThemeSupport.DrawText (g, token, theFont, foreBrush, printRect, leftFormat, readOnly);
                    break;
            }

            // Right edge is the drawing X plus the slot width, the start of the next token.
            return printRect .Right;
        }
	    #endregion
	#region Refresh Control

	  // Invalidates the grid and hides the picker
	  private void RefreshGrid() 
	  {
	  // Does nothing in design mode or while the column is not attached to a grid through a table
	  // style.
	  if(!this.DesignMode && this.DataGridTableStyle != null && this.DataGridTableStyle.DataGrid != null) 
		  {
		  this.DataGridTableStyle.DataGrid.Invalidate();
		  // Hides the picker so it does not stay over a cell painted with old settings.
		  dtp.Visible = false;
		  }
	  }

	  /// <summary>
	  /// Lets RefreshGrid be hooked to EventHandler events such as the inherited property-changed
	  /// events.
	  /// </summary>
	  private void InvalidateDataGrid(Object sender, EventArgs e) 
	  {
		  RefreshGrid();
	  }

	#endregion
 
#region Events
    #region BeforeCommit
    /// <summary>
    /// Raised by Commit before each write attempt, including retries.
    /// </summary>
    public delegate void BeforeCommitEventHandler(object source, 
        BeforeCommitEventArgs e);
    // Occurs when a Cell commit is attempted
    public event BeforeCommitEventHandler BeforeCommit;

    /// <summary>
    /// The sender passed to handlers is this column, whatever the source argument holds.
    /// </summary>
    private void OnBeforeCommit(object source, BeforeCommitEventArgs e)
			{
				if (BeforeCommit != null)
				{
					BeforeCommit(this, e);
				}
			}
    #endregion

    #region AfterCommit
    /// <summary>
    /// Raised only after SetColumnValueAtRow has written a value that BeforeCommit did not cancel.
    /// </summary>
    public delegate void AfterCommitEventHandler(object source, 
        AfterCommitEventArgs e);
    // Occurs after a Cell value has been committed
    public event AfterCommitEventHandler AfterCommit;

    private void OnAfterCommit(Object source, Object currentRow, 
        Object previousValue, int position)
    {
        // The event arguments are built even when no handler is attached.
        AfterCommitEventArgs e = new AfterCommitEventArgs(currentRow, 
            previousValue, position);
        if (AfterCommit != null)
        {
            AfterCommit(this, e);
        }
    }
    #endregion

    #region CommitFailed
    /// <summary>
    /// Handlers set Retry to make Commit try again, optionally with a new ProposedValue.
    /// </summary>
    public delegate void CommitFailedEventHandler(object source, 
        CommitFailedEventArgs e);
    // Occurs when a Cell commit fails
    public event CommitFailedEventHandler CommitFailed;

    /// <summary>
    /// With no handler attached Retry is never set, so Commit restores the backup and gives up.
    /// </summary>
    private void OnCommitFailed(object source, CommitFailedEventArgs e)
			{
				if (CommitFailed != null)
				{
					CommitFailed(this, e);
				}
			}
    #endregion

    #region CellPaint

    /// <summary>
    /// Raised once for each painted cell, before drawing, with colors the handler may change.
    /// </summary>
    public delegate void CellPaintEventHandler(Object source, CellPaintEventArgs e);

    // Occurs when a Cell is painted
    public event CellPaintEventHandler CellPaint;

    /// <summary>
    /// The sender is always this column.
    /// </summary>
    private void OnCellPaint(Object source, CellPaintEventArgs e)
			{
				if (CellPaint != null)
				{
					CellPaint(this, e);
				}
			}
    #endregion

    #region CellEdit
    /// <summary>
    /// Raised by Edit after the read-only checks; setting ReadOnly keeps the picker from appearing.
    /// </summary>
    public delegate void CellEditEventHandler(Object source, CellEditEventArgs e);
    // Occurs when a Cell edit begins
    public event CellEditEventHandler CellEdit;

    /// <summary>
    /// The sender is always this column.
    /// </summary>
    private void OnCellEdit(Object source, CellEditEventArgs e)
			{
				if (CellEdit != null)
				{
					CellEdit(this, e);
				}
			}
    #endregion
    #endregion
  }

}
