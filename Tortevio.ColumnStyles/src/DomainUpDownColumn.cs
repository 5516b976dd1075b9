using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Tortevio.ColumnStyles
{
	/// <summary>
	/// Represents a Column for selecting a value from a list of strings with an up-down control.
	/// </summary>
	public class DomainUpDownColumn : DataGridColumnStyle
	{
		#region Events

		public delegate void BeforeCommitEventHandler(object source, BeforeCommitEventArgs e);		
		public delegate void AfterCommitEventHandler(object source, AfterCommitEventArgs e);		
		public delegate void CommitFailedEventHandler(object source, CommitFailedEventArgs e);
		public delegate void CellPaintEventHandler(object source, CellPaintEventArgs e);
		public delegate void CellEditEventHandler(object source, CellEditEventArgs e);

		/// <summary>
		/// Called when a cell is about to enter edit mode
		/// You can use this event to override the control properties
		/// with the <see cref="ReadOnly">ReadOnly</see> property and the other properties associated
		/// with <see cref="CellEditEventArgs">CellEditEventArgs</see>
		/// </summary>
		public event CellEditEventHandler CellEdit;

		/// <summary>
		/// Raises the <see cref="CellEdit">CellEdit</see> event.
		/// </summary>
		/// <param name="e">
		/// Details of the cell that is about to enter edit mode.
		/// </param>
		private void OnCellEdit(object source, CellEditEventArgs e)
		{
			if(CellEdit != null)
			{
				CellEdit(source, e);
			}
		}

		/// <summary>
		/// Called when a cell is being painted.
		/// You can use this event to override the colors used to paint the cell.
		/// </summary>
		public event CellPaintEventHandler CellPaint;

		/// <summary>
		/// Raises the <see cref="CellPaint">CellPaint</see> event.
		/// </summary>
		/// <param name="e">
		/// Details of the cell that is being painted.
		/// </param>
		private void OnCellPaint(object source, CellPaintEventArgs e)
		{
			if(CellPaint != null)
			{
				CellPaint(source, e);
			}
		}

		/// <summary>
		/// The <see cref="BeforeCommit">BeforeCommit</see> event.
		/// </summary>
		/// <remarks>
		/// <para>
		/// This event occurs before a value is committed.  Consumers can
		/// change the value that is being committed, or set
		/// <see cref="BeforeCommitEventArgs.Cancel">BeforeCommitEventArgs.Cancel</see>
		/// to true to skip the commit.
		/// </para>
		/// </remarks>
		public event BeforeCommitEventHandler BeforeCommit;

		/// <summary>
		/// Raises the <see cref="BeforeCommit">BeforeCommit</see> event.
		/// </summary>
		/// <param name="e">
		/// The new data that is to be committed.
		/// </param>
		private void OnBeforeCommit(object source, BeforeCommitEventArgs e)
		{
			if(BeforeCommit != null)
			{
				BeforeCommit(source, e);
			}
		}

		/// <summary>
		/// The <see cref="AfterCommit">AfterCommit</see> event.
		/// </summary>
		/// <remarks>
		/// <para>
		/// This event occurs after a value was successfully committed.  
		/// It allows the author of this control the ability to validate
		/// that a value was committed that makes sense.  If the value
		/// does _not_ make sense, it is the author's responsibility to initiate 
		/// a re-try to prompt the user for a corrected value.
		/// </para>
		/// </remarks>
		public event AfterCommitEventHandler AfterCommit;

		/// <summary>
		/// The <see cref="AfterCommit">AfterCommit</see> event.
		/// </summary>
		/// <param name="currentRow">
		/// The current row.
		/// </param>
		/// <param name="previousValue">
		/// The value prior to commit.
		/// </param>
		/// <param name="position">
		/// The row position of the cell that was committed.
		/// </param>
		/// <remarks>
		/// <para>
		/// This event occurs after a value was successfully committed.  
		/// It allows the author of this control the ability to validate
		/// that a value was committed that makes sense.  If the value
		/// does _not_ make sense, it is the author's responsibility to initiate 
		/// a re-try to prompt the user for a corrected value.
		/// </para>
		/// </remarks>
		private void OnAfterCommit(object source, object currentRow, object previousValue, int position)
		{
			AfterCommitEventArgs e = new AfterCommitEventArgs(currentRow, previousValue, position);

			if(AfterCommit != null)
			{
				AfterCommit(source, e);
			}
		}

		/// <summary>
		/// The <see cref="CommitFailed">CommitFailed</see> event.
		/// </summary>
		/// <remarks>
		/// <para>
		/// Used to notify consumers of the event that a value failed to validate on a commit.  Consumers can
		/// then give an alternate value and request a retry.
		/// </para>
		/// </remarks>
		public event CommitFailedEventHandler CommitFailed;

		/// <summary>
		/// Called when a commit failed for the value.
		/// </summary>
		/// <param name="e">
		/// <see cref="CommitFailedEventArgs">CommitFailedEventArgs</see> object.
		/// </param>
		/// <remarks>
		/// If the consumer sets <see cref="CommitFailedEventArgs.Retry">CommitFailedEventArgs.Retry</see> on the
		/// event object
		/// to true, then the <see cref="ProposedValue">ProposedValue</see> of the 
		/// <see cref="CommitFailedEventArgs">CommitFailedEventArgs</see> object will override the commited value.
		/// </remarks>
		private void OnCommitFailed(object source, CommitFailedEventArgs e)
		{
			if(CommitFailed != null)
			{
				CommitFailed(source, e);
			}
		}

		#endregion

		#region Instance Fields
		ALVIRIODomainUpDown upDown;
		bool usingTableStyleColors = true;
		bool fillCellWithBackColor = false;
		bool alwaysVisible = true;
		bool inEdit = false;
		bool editStarted = false;
		string originalText = string.Empty;
		Color controlBackColor;
		Color controlForeColor;
		Color activeBackColor;
		Color activeForeColor;
		bool showCellMargins = true;
		bool disabledWhenReadOnly = true;
		int verticalMargin = 1;
		int horizontalMargin = 2;
		bool smoothScrolling = true;
		bool visibleInParentRow = true;
		StringTrimming stringTrimming = StringTrimming.None;
		#endregion

		/// <summary>
		/// Initialize a new instance of <see cref="DomainUpDownColumn">DomainUpDownColumn</see> class.
		/// </summary>
		public DomainUpDownColumn()
		{
			Tortevio.ColumnStyles.S2.Licenser.Enforce(this);

            upDown = new ALVIRIODomainUpDown();
            // Arrow keys are not intercepted by default, so the up and down arrow keys stay free
            // for the grid's own navigation.
            upDown.InterceptArrowKeys = false;
            upDown.BorderStyle = BorderStyle.Fixed3D;
			upDown.BackColor = Color.FromKnownColor(KnownColor.Window);
			upDown.ForeColor = Color.FromKnownColor(KnownColor.WindowText);
			upDown.Visible = false;
			upDown.TabStop = true;
			
			controlBackColor = upDown.BackColor;
			controlForeColor = upDown.ForeColor;

			activeBackColor = upDown.BackColor;
			activeForeColor = upDown.ForeColor;

			upDown.VisibleChanged += new EventHandler(UpDownVisibleChanged);

			upDown.TextChanged += new EventHandler(UpDownTextChanged);

			// Any change that affects how the column is drawn invalidates the grid.
			ReadOnlyChanged +=new EventHandler(OnRepaintNeeded);
			NullTextChanged += new EventHandler(OnRepaintNeeded);
			FontChanged += new EventHandler(OnRepaintNeeded);
			MappingNameChanged += new EventHandler(OnRepaintNeeded);
		}

        /// <summary>
        /// The shortcut menu associated with the DomainUpDown column
        /// </summary>
        [Category("DomainUpDown")]
        [Description("Gets or sets the shortcut menu associated with the DomainUpDown control")]
        public ContextMenu ContextMenu
        {
            get
            {
                return upDown.ContextMenu;
            }
            set
            {
                upDown.ContextMenu = value;
            }
        }

		/// <summary>
		/// StringTrimming
		/// </summary>
		[Description("Specifies how to trim characters from a string that does not completely fit into a layout shape.")]
		[Category("DomainUpDown")]
		public StringTrimming StringTrimming
		{
			get
			{
				return stringTrimming;
			}
			set
			{
				stringTrimming = value;
				Repaint();
			}
		}

		/// <summary>
		/// Visible in parent row
		/// </summary>
		[Category("DomainUpDown")]
		[Description("Determine whether the control is shown in the parent row section of the datagrid, only applies if AlwaysVisible=true")]
		public bool VisibleInParentRow
		{
			get
			{
				return visibleInParentRow;
			}
			set
			{
				visibleInParentRow = value;
				Repaint();
			}
		}		

		/// <summary>
		/// Intercept arrow keys
		/// </summary>
		[Category("DomainUpDown")]
		[Description("Indicates whether the up-down control will increment and decrement the value when the UP ARROW and DOWN ARROW keys are pressed")]
		public bool InterceptArrowKeys
		{
			get
			{
				return upDown.InterceptArrowKeys;
			}
			set
			{
				upDown.InterceptArrowKeys = value;
				Repaint();
			}
		}		

		/// <summary>
		/// Wrap the theDomain collection
		/// </summary>
		[Category("DomainUpDown")]
		[Description("Determines whether the collection of item continues to the first or last item if the user continues past the end of the list")]
		public bool Wrap
		{
			get
			{
				return upDown.Wrap;
			}
			set
			{
				upDown.Wrap = value;
				Repaint();
			}
		}

		/// <summary>
		/// Determine whether or not to sort the item collection
		/// </summary>
		[Category("DomainUpDown")]
		[Description("Determines whether the item colleciton is sorted or not")]
		public bool Sorted
		{
			get
			{
				return upDown.Sorted;
			}
			set
			{
				upDown.Sorted = value;
				Repaint();
			}
		}

		/// <summary>
		/// Determine the TextAlign
		/// </summary>
		[Category("DomainUpDown")]
		[Description("Determines the alignment of the text in the up-down control")]
		public HorizontalAlignment TextAlign
		{
			get
			{
				return upDown.TextAlign;
			}
			set
			{
				upDown.TextAlign = value;
				Repaint();
			}
		}

		/// <summary>
		/// Determine alignment of the up-down buttons
		/// </summary>
		[Category("DomainUpDown")]
		[Description("Gets or sets the alignment of the up down buttons on the up-down control")]
		public LeftRightAlignment UpDownAlign
		{
			get
			{
				return upDown.UpDownAlign;
			}
			set
			{
				upDown.UpDownAlign = value;
				Repaint();
			}
		}

		/// <summary>
		/// Items
		/// </summary>
		[Category("DomainUpDown")]
		[Description("An array of strings assigned to the UpDown control"), Editor("StringArrayEditor", typeof(System.Drawing.Design.UITypeEditor))]
		public string [] Items
		{
			get
			{
				string [] stringValues = new string[upDown.Items.Count];

				int iter = 0;

				foreach (object stringValue in upDown.Items)
				{
					stringValues[iter] = (string)stringValue;
					
					iter ++;
				}

				return stringValues;
			}
			set
			{
				while (upDown.Items.Count != 0)
				{
					upDown.Items.RemoveAt(upDown.Items.Count-1);
				}
				foreach (string stringValue in value)
				{
					upDown.Items.Add(stringValue);
				}
			}
		}

		/// <summary>
		/// Determine whether or not the control is shown disabled when the column is readonly
		/// </summary>
		[Category("DomainUpDown")]
		[Description("Determines whether or not the textbox is show disabled when the column is readonly")]
		public bool DisabledWhenReadOnly
		{
			get
			{
				return disabledWhenReadOnly;
			}
			set
			{
				disabledWhenReadOnly = value;
				Repaint();
			}
		}

		/// <summary>
		/// Determine whether or not to smooth out the scrolling
		/// </summary>
		[Category("Cell")]
		[Description("Determines whether or not the scrolling follows standard DataGrid scrolling (false) or smoothes out the scrolling (true default)")]
		public bool SmoothScrolling
		{
			get
			{
				return smoothScrolling;
			}
			set
			{
				smoothScrolling = value;
			}
		}

		/// <summary>
		/// Determine whether to fill the entire cell with the selected BackColor
		/// </summary>
		[Category("Cell")]
		[Description("Determines whether to fill the entire cell with the selected BackColor color")]
		public bool FillCellWithBackColor
		{
			get
			{
				return fillCellWithBackColor;
			}
			set
			{
				fillCellWithBackColor = value;
				Repaint();
			}
		}		

		/// <summary>
		/// Access the BackColor
		/// </summary>
		[Category("DomainUpDown")]
		[Description("The background color used to display the face of the control")]
		public Color BackColor
		{
			get
			{
				return controlBackColor;
			}
			set
			{
                // Transparent colors are rejected because the cell is painted with solid fills.
                if (Tortevio.ColumnStyles.S2.ThemePainter.IsColorTransparent(value)) { throw new Exception("Tortevio.ColumnStyles.TextBoxColumn does not support transparent BackColor");}

				controlBackColor = value;
				Repaint();
			}
		}

		/// <summary>
		/// Access the ForeColor
		/// </summary>
		[Category("DomainUpDown")]
		[Description("The foreground color used to display text on the control")]
		public Color ForeColor
		{
			get
			{
				return controlForeColor;
			}
			set
			{
                if (Tortevio.ColumnStyles.S2.ThemePainter.IsColorTransparent(value)) { throw new Exception("Tortevio.ColumnStyles.TextBoxColumn does not support transparent ForeColor"); }

				controlForeColor = value;
				Repaint();
			}
		}

		/// <summary>
		/// Access the ActiveBackColor
		/// </summary>
		[Category("DomainUpDown")]
		[Description("The background color when the control has the focus")]
		public Color ActiveBackColor
		{
			get
			{
				return activeBackColor;
			}
			set
			{
                if (Tortevio.ColumnStyles.S2.ThemePainter.IsColorTransparent(value)) { throw new Exception("Tortevio.ColumnStyles.TextBoxColumn does not support transparent ActiveBackColor"); }

				activeBackColor = value;
				Repaint();
			}
		}

		/// <summary>
		/// Access the ActiveForeColor
		/// </summary>
		[Category("DomainUpDown")]
		[Description("The foreground color when the control has the focus")]
		public Color ActiveForeColor
		{
			get
			{
				return activeForeColor;
			}
			set
			{
                if (Tortevio.ColumnStyles.S2.ThemePainter.IsColorTransparent(value)) { throw new Exception("Tortevio.ColumnStyles.TextBoxColumn does not support transparent ActiveForeColor"); }

				activeForeColor = value;
				Repaint();
			}
		}

		/// <summary>
		/// Access the ForeColors Flag
		/// </summary>
		[Category("DomainUpDown")]
		[Description("Determines whether the colors in the cell are the TableStyle Colors or the user settable Colors")]
		public bool UsingTableStyleColors
		{
			get
			{
				return usingTableStyleColors;
			}
			set
			{
				usingTableStyleColors = value;
				Repaint();
			}
		}

		/// <summary>
		/// Access the ShowCellMargins flag
		/// </summary>
		[Category("Cell")]
		[Description("Shows a small margin round the control when true, when false the control fills the entire cell")]
		public bool ShowCellMargins
		{
			get
			{
				return showCellMargins;
			}
			set
			{
				showCellMargins = value;
				Repaint();
			}
		}

		/// <summary>
		/// Access the AlwaysVisible flag
		/// </summary>
		[Category("DomainUpDown")]
		[Description("Determine whether the control is always visible, or only visible when the cell is the current cell")]
		public bool AlwaysVisible
		{
			get
			{
				return alwaysVisible;
			}
			set
			{
				alwaysVisible = value;
				Repaint();
			}
		}

		private void UpDownVisibleChanged(object sender, EventArgs e)
		{
			Control c = (Control)sender;

			bool some_val = c.Visible;
		}
		

		void OnDataGridScroll(object sender, EventArgs e)
		{
			upDown.Visible = false;
			
			Tortevio.ColumnStyles.S2.SmoothScroller.StartScrolling();	
		}

		private void UpDownTextChanged(object sender, EventArgs e)
		{      
			// Make sure that the OnEdit method has been called
			if (inEdit && !editStarted)
			{
				editStarted = true;
				
				// Once ColumnStartedEditing has run, the control is focused again so that it keeps
				// keyboard input.
				ColumnStartedEditing(upDown);
				
				// Hack to get things going again
				upDown.Focus();
			}

		}

		/// <summary>
		/// Hides the editing control when no changes have been made.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void ConcedeFocus()
		{
			// When nothing was changed, focus can leave without a commit: the control collapses to
			// an empty rectangle and the edit flag is cleared.
			if (!editStarted)
			{
				inEdit = false;
				upDown.Bounds = Rectangle.Empty;
			}
		}

		/// <summary>
		/// Cancels the edit and hides the editing control.
		/// </summary>
		/// <param name="rowNum">
		/// Row number of the row being edited.
		/// </param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void Abort(int rowNum)
		{
			upDown.Bounds = Rectangle.Empty;
			
			inEdit = false;
			editStarted = false;
		}

		/// <summary>
		/// Commit changes to the data source.
		/// </summary>
		/// <param name="source">
		/// <see cref="CurrencyManager">CurrencyManager</see> associated with the cell being edited.
		/// </param>
		/// <param name="rowNum">
		/// Row number of the row being edited.
		/// </param>
		/// <remarks>
		/// This method allows a consumer to re-try a commit if the data on the screen isn't valid.  It raises
		/// a CommitFailed event to notify consumers of the event that something has failed
		/// to commit.  CommitFailed allows a consumer to provide the a new value.
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override bool Commit(CurrencyManager source, int rowNum)
		{
			// The control is collapsed first, so it is hidden on every return path below,
			// including the early return when nothing was edited.
			upDown.Bounds = Rectangle.Empty;

			// Nothing to commit if editing never started
			if(!editStarted)
			{
				inEdit = false;
				return true;
			}

			object pv = null;
			bool shouldLoop = true;
			BeforeCommitEventArgs ce = null;
			CommitFailedEventArgs cfee = null;

			pv = upDown.Text;

			// Retry loop: each pass re-reads the current row and previous value, raises
			// BeforeCommit, and writes only when the handler leaves Cancel false. It ends after
			// one successful pass, or when a CommitFailed handler leaves Retry false.
			while(shouldLoop)
			{
				try
				{
					// On a retry the value offered by the CommitFailed handler replaces the edited
					// text, and it goes through the NullText check and BeforeCommit again just
					// like the first attempt.
					if(cfee != null)
					{
						pv = cfee.ProposedValue;
					}

					// Check for nulls
					if(NullText.Equals(pv) == true)
					{
						pv = System.DBNull.Value;
					}

					object currentRow = source.Current;
					object previousValue = GetColumnValueAtRow(source, rowNum);

					ce = new BeforeCommitEventArgs(currentRow, previousValue, pv, rowNum);

					OnBeforeCommit(this, ce);

					// Check if the consumer wants us to NOT commit the data if so skip it.
					if(!ce.Cancel)
					{
						SetColumnValueAtRow(source, rowNum, ce.ProposedValue);
						OnAfterCommit(this, currentRow, previousValue, rowNum);
					}

					shouldLoop = false;
				}
				catch(Exception e)
				{	
					object currentRow = source.Current;
					object previousValue = GetColumnValueAtRow(source, rowNum);
					
					// This reads ce.ProposedValue, so it relies on ce having been built earlier in
					// the same try. An exception thrown before ce is first assigned makes this
					// line throw from inside the catch, and that escapes Commit.
					cfee = new CommitFailedEventArgs(currentRow, previousValue, ce.ProposedValue, e, rowNum);
			
					// raise an event so that a consumer can provide a new value to try to commit.
					OnCommitFailed(this, cfee);

					shouldLoop = cfee.Retry;
					
					// When the consumer gives up, the control text goes back to the value captured
					// in Edit and Commit still returns true. editStarted is cleared on this path
					// too.
					if(!cfee.Retry)
					{
						upDown.Text = originalText;
						inEdit = false;
						editStarted = false;
						return true;
					}
				}
			}

			// Both flags are reset after a successful pass or a cancelled commit, so the next
			// Edit starts a fresh edit cycle and ConcedeFocus can hide the control again.
			inEdit = false;
			editStarted = false;

			return true;
		}

		/// <summary>
		/// Shows the editing control over the cell being edited.
		/// </summary>
		/// <param name="source">
		/// <see cref="CurrencyManager">CurrencyManager</see> associated with the cell being edited.
		/// </param>
		/// <param name="rowNum">
		/// Row number of the row being edited.
		/// </param>
		/// <param name="bounds">
		/// Bounds of the cell being edited.
		/// </param>
		/// <param name="readOnly"></param>
		/// <param name="instantText"></param>
		/// <param name="cellIsVisible"></param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
		{
			// Read-only at the call level or on the column never shows the control. Read-only on
			// the DataTable column is checked next.
			if (readOnly || base.ReadOnly)
			{
				return;
			}

			// Check if the column is readonly at the table level
			if(source.Current is DataRowView)
			{
				DataRowView dv = (DataRowView)source.Current;
				DataRow dr = dv.Row;

				if(dr.Table.Columns[MappingName].ReadOnly)
				{
					return;
				}

				// If this column has a row error, 15 pixels are reserved for the grid's error
				// icon. In left-to-right layout the control moves right by 15; in right-to-left
				// layout only the width shrinks, so the icon sits at the right.
				if(dr.HasErrors)
				{
					DataColumn[] dce = dr.GetColumnsInError();
					foreach(DataColumn dc in dce)
					{
						// Column names are compared case-insensitively, so a DataColumn named
						// "Code" matches the mapping name "CODE".
						if(dc.ColumnName.ToUpper() == MappingName.ToUpper())
						{
							if(upDown.RightToLeft == RightToLeft.No)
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

			// Colors and the CellEdit event are resolved only when entering edit mode, not on
			// every repeated Edit call while an edit is already under way.
			if(!inEdit)
			{
				Color backColor = new Color();
				Color foreColor  = new Color();

				if(usingTableStyleColors)
				{
					foreColor = DataGridTableStyle.ForeColor;

					// Odd row numbers use the alternating color and even ones the normal back
					// color. For example, row 3 gets AlternatingBackColor and row 4 gets
					// BackColor.
					if(rowNum % 2 != 0)
					{
						backColor = DataGridTableStyle.AlternatingBackColor;
					}
					else
					{
						backColor = DataGridTableStyle.BackColor;
					}
				}
				else
				{
					backColor = activeBackColor;
					foreColor = activeForeColor;
				}

				// Build the CellEdit EventArgs
				object currentRow = source.Current;
				object currentValue = GetColumnValueAtRow(source, rowNum);

				CellEditEventArgs ce = new CellEditEventArgs(currentRow, currentValue, rowNum, false, foreColor, backColor);

				OnCellEdit(this, ce);

				// A handler can veto editing: the control is focused but never positioned or
				// filled, and inEdit stays false.
				if(ce.ReadOnly)
				{
					upDown.Focus();
					return;
				}

				upDown.ForeColor = ce.ControlForeColor;
				upDown.BackColor = ce.ControlBackColor;
			}

			if (!inEdit)
			{
				if(cellIsVisible)
				{
					Rectangle fixupBounds = bounds;

					// spacing
					if(showCellMargins)
					{
						fixupBounds.X += horizontalMargin;
						fixupBounds.Y += verticalMargin;
						fixupBounds.Height -= verticalMargin * 2;
						fixupBounds.Width -= horizontalMargin * 2;
					}

					upDown.Bounds = fixupBounds;
					upDown.Visible = true;

					// The text and selection are cleared first, so a value from an earlier row
					// does not remain when the new value is not one of the items.
					upDown.Text = "";

					upDown.SelectedIndex = -1;
					
					object val = GetColumnValueAtRow(source, rowNum);

					if(val is DBNull)
					{
						val = NullText;
						upDown.Text = val.ToString();
					}
					else
					{
						upDown.Text = val.ToString();
						// The matching item is selected when it exists; a value outside the list
						// is still shown as text.
						upDown.SelectedItem = upDown.Text;
					}
					
					// set this to restore the text after a failed commit
					originalText = upDown.Text;

					// Record that we are in edit mode
					inEdit = true;

					upDown.Focus();
				}        
				else
				{
					upDown.Visible = false;
				}
			}
		}

		/// <summary>
		/// Returns the minimum height of a row.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override int GetMinimumHeight()
		{
			// The row must fit the control plus one vertical margin, or the editing control would
			// be cut off.
			return upDown.Height + verticalMargin;
		}

		/// <summary>
		/// Returns the preferred height of a row.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override int GetPreferredHeight(Graphics g, object value)
		{
			return upDown.Height + verticalMargin;
		}

		/// <summary>
		/// Returns the preferred size of a cell showing the given value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override Size GetPreferredSize(Graphics g, object value)
		{
			// Any failure while measuring, such as a null value or a missing grid, falls back to a
			// fixed 50-pixel width at the minimum row height.
			try
			{
				string changedValue = value.ToString();

				Size preferred = 	Size.Ceiling(g.MeasureString(changedValue, DataGridTableStyle.DataGrid.Font));

				// The width is the text width plus both horizontal margins plus one pixel for a
				// solid grid line, plus 18 for the buttons. For example, 40 becomes 40+4+1+18 =
				// 63.
				preferred.Width = preferred.Width + (horizontalMargin * 2) + (DataGridTableStyle.GridLineStyle==DataGridLineStyle.Solid? 1 : 0);
				preferred.Height += verticalMargin * 2;
				preferred.Width += 18;

				return preferred;
			}
			catch
			{
				return new Size(50, GetMinimumHeight());
			}
		}

		/// <summary>
		/// Give the owning grid this column's editing control.
		/// </summary>
		/// <param name="value">
		/// <see cref="DataGrid">DataGrid</see> that owns this column.
		/// </param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void SetDataGridInColumn(DataGrid value)
		{
			// A null grid skips the wiring entirely, and nothing here removes the ReadOnlyChanged
			// handler, so calling this again for the same table style adds a second handler and
			// each change then repaints twice.
			if(value != null)
			{		
				// So that the editing controls can see their parents
				upDown.SetDataGrid(value);

				if(!DesignMode && DataGridTableStyle != null)
				{
					DataGridTableStyle.ReadOnlyChanged += new EventHandler(OnRepaintNeeded);
				}
			}
		}

		/// <summary>
		/// Paints the cell.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum)
		{
			Paint(g, bounds, source, rowNum, false);
		}

		/// <summary>
		/// Paints the cell with the column colors.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, bool alignToRight)
		{
			// figure out the colors
			Brush backBrush = new SolidBrush(BackColor);
			Brush foreBrush = new SolidBrush(ForeColor);
			
			Paint(g, bounds, source, rowNum, foreBrush, backBrush, alignToRight);
		}

		/// <summary>
		/// Paints the cell with the given brushes.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
		{
			Color gridBackgroundColor = ((SolidBrush)backBrush).Color;
			Color gridForegroundColor = ((SolidBrush)foreBrush).Color;
			// This starts as the passed back color; the code below may replace it with the
			// table-style or column color.
			Color gridAlternatingBackgroundColor = ((SolidBrush)backBrush).Color;
			
			// When the passed brushes equal the selection colors, the row is being drawn as
			// selected, and the column's own colors are not applied.
			bool specialReverseVideo =
				(gridAlternatingBackgroundColor == DataGridTableStyle.SelectionBackColor)
				&& (gridForegroundColor == DataGridTableStyle.SelectionForeColor);

			// Find out if we are painting the parent row

			Point pt = new Point(bounds.X, bounds.Y);						
			
			// A hit test at the cell's top-left corner tells whether this paint call is for the
			// parent-rows area rather than a normal data row.
			DataGrid.HitTestInfo hti = DataGridTableStyle.DataGrid.HitTest(pt);

			bool visibleHere = hti.Type == DataGrid.HitTestType.ParentRows;

			bool visible = true;
			if(!(visibleInParentRow))
			{
				if(visibleHere)
				{
					visible = false;
				}
			}

            bool readOnly = false;
			
			if (disabledWhenReadOnly)
			{
                // Read-only at the table style, column or grid level makes the cell draw disabled;
                // otherwise the DataTable column's own ReadOnly flag decides.
                readOnly =
                    base.DataGridTableStyle.ReadOnly ||
                    base.ReadOnly ||
                    base.DataGridTableStyle.DataGrid.ReadOnly;

                if (!readOnly && source.Current is DataRowView)
				{
					DataRowView dv = (DataRowView)source.Current;
					DataRow dr = dv.Row;

					readOnly =  dr.Table.Columns[MappingName].ReadOnly;
				}

			}

			if(!alignToRight)
			{
				if(source.Current is DataRowView)
				{
					// This indexes the list by rowNum, because the painted row may differ from the
					// current row.
					DataRowView dv = (DataRowView)source.List[rowNum];
					DataRow dr = dv.Row;

					if(dr.HasErrors)
					{
						DataColumn[] dce = dr.GetColumnsInError();
						foreach(DataColumn dc in dce)
						{
							if(dc.ColumnName.ToUpper() == MappingName.ToUpper())
							{
								// This is the same 15-pixel allowance for the error icon that Edit
								// makes, taken here from the width only.
								bounds.Width -= 15;
							}
						}
					}
				}
			}

			// Get the value we are painting
			string valueOfTextBox = upDown.Text;
			{
				object val = GetColumnValueAtRow(source, rowNum);
				
				if(val is DBNull)
				{
					val = NullText;
					valueOfTextBox = val.ToString();
				}
				else
				{
					valueOfTextBox = val.ToString();
				}
			}

			// Calculate the inner area of the editing control, includes spacing
			Rectangle innerArea = bounds;
			
			innerArea.Height = upDown.Height;

			if(showCellMargins)
			{
				innerArea.X += horizontalMargin;
				innerArea.Y += verticalMargin;
				innerArea.Height = upDown.Height;
				innerArea.Width -= horizontalMargin * 2;
			}

			// Fixup the clip bounds so that we don't encroach on the parent row selector part of the grid
			Rectangle clipBounds = bounds;
			int rowHeaderWidth = DataGridTableStyle.RowHeaderWidth;
			if(DataGridTableStyle.RowHeadersVisible)
			{
				if(alignToRight)
				{
					// The clip is trimmed so that the cell never draws over the row headers: on
					// the right side when aligned right, and on the left side otherwise.
					if((clipBounds.X + clipBounds.Width) > DataGridTableStyle.DataGrid.Width - rowHeaderWidth)
					{
						clipBounds.Width = DataGridTableStyle.DataGrid.Width - rowHeaderWidth - clipBounds.X - 2;
					}
				}
				else
				{
					if(clipBounds.X < rowHeaderWidth)
					{
						clipBounds.X = rowHeaderWidth + 2;
					}
				}
			}
			g.SetClip(clipBounds);

			// blank out the entire box
			g.FillRectangle(backBrush, bounds);

			// Determine the colors unless we are painting the parent row or in reverse video
			if(!visibleHere)
			{
				if(!specialReverseVideo)
				{
					if(usingTableStyleColors)
					{
						gridForegroundColor = DataGridTableStyle.ForeColor;

						if(rowNum % 2 != 0)
						{
							gridAlternatingBackgroundColor = DataGridTableStyle.AlternatingBackColor;
						}
						else
						{
							gridAlternatingBackgroundColor = DataGridTableStyle.BackColor;
						}
					}
					else
					{
						gridAlternatingBackgroundColor = controlBackColor;
						gridForegroundColor = controlForeColor;

						// Only with user colors and this flag does the area outside the control
						// take the control's back color.
						if(fillCellWithBackColor)
						{
							gridBackgroundColor = gridAlternatingBackgroundColor;
						}
					}
				}
			}

			// Build the CellPaint EventArgs
			object currentRow = source.List[rowNum];
			object currentValue = GetColumnValueAtRow(source, rowNum);

			CellPaintEventArgs ce = new CellPaintEventArgs(currentRow, currentValue, rowNum, gridBackgroundColor, gridForegroundColor, gridAlternatingBackgroundColor, specialReverseVideo, visibleHere);

			OnCellPaint(this, ce);

			// The colors a CellPaint handler returns replace the computed ones for the control
			// face, text and cell fill.
			backBrush = new SolidBrush(ce.ControlBackColor);
			foreBrush = new SolidBrush(ce.ControlForeColor);

			// fill the cell with the alternating cell color
			Brush cellBackColor = new SolidBrush(ce.CellBackColor);
			g.FillRectangle(cellBackColor, bounds);

			// Draw the Text			
			ContentAlignment oAlignment = ContentAlignment.TopLeft;
			switch(upDown.TextAlign)
			{
				case HorizontalAlignment.Center :
					oAlignment = ContentAlignment.TopCenter;
					break;
				case HorizontalAlignment.Right :
					oAlignment = ContentAlignment.TopRight;
					break;
				default:
					oAlignment = ContentAlignment.TopLeft;
					break;
			}

			StringFormat format = Tortevio.ColumnStyles.S2.StringFormatter.CreateStringFormat(alignToRight, oAlignment, false, stringTrimming);

			// Draw the string
			Rectangle textBounds = innerArea;
			// The text is inset 2 pixels at the top and 2 at the bottom, which removes 4 pixels of
			// height and keeps it inside the drawn control border.
			textBounds.Y +=2;
			textBounds.Height -=4;

			if(alwaysVisible)
			{
				if(visible)
				{
					// draw the button section
                    Tortevio.ColumnStyles.S2.ThemePainter.DrawEditBox(
                        g,
                        innerArea,
                        readOnly,
                        backBrush,
                        false);

					Rectangle leftAndRightButtonBounds = innerArea;

					// The buttons sit on the right when alignment is Right in left-to-right
					// layout, or Left in right-to-left layout.
					bool  UpDownAlignFlag = 
						(upDown.UpDownAlign == LeftRightAlignment.Right && !alignToRight) || (upDown.UpDownAlign == LeftRightAlignment.Left && alignToRight);

					if(UpDownAlignFlag)
					{
						// do the right alignment
						leftAndRightButtonBounds.X = leftAndRightButtonBounds.X + leftAndRightButtonBounds.Width - 18;
						leftAndRightButtonBounds.Width = 16;
						leftAndRightButtonBounds.Y += 2;
						leftAndRightButtonBounds.Height -= 4;

						// do the top button
						Rectangle topButtonArea = leftAndRightButtonBounds;
						topButtonArea.Height = topButtonArea.Height - (leftAndRightButtonBounds.Height / 2);
						Tortevio.ColumnStyles.S2.ThemePainter.DrawSpinButton(g, topButtonArea, ScrollButton.Up, readOnly, false);

						// do the bottom button
						topButtonArea.Y = topButtonArea.Y + (leftAndRightButtonBounds.Height / 2);
						Tortevio.ColumnStyles.S2.ThemePainter.DrawSpinButton(g, topButtonArea, ScrollButton.Down, readOnly, false);
						
						// adjust the textbounds
						textBounds.Width -= leftAndRightButtonBounds.Width;
					}
					else
					{
						// do the left alignment
						leftAndRightButtonBounds.X = leftAndRightButtonBounds.X + 2;
						leftAndRightButtonBounds.Width = 16;
						leftAndRightButtonBounds.Y += 2;
						leftAndRightButtonBounds.Height -= 4;

						// do the top button
						Rectangle topButtonArea = leftAndRightButtonBounds;
						topButtonArea.Height = topButtonArea.Height - (leftAndRightButtonBounds.Height / 2);
						Tortevio.ColumnStyles.S2.ThemePainter.DrawSpinButton(g, topButtonArea, ScrollButton.Up, readOnly, false);

						// do the bottom button
						topButtonArea.Y = topButtonArea.Y + (leftAndRightButtonBounds.Height / 2);
						Tortevio.ColumnStyles.S2.ThemePainter.DrawSpinButton(g, topButtonArea, ScrollButton.Down, readOnly, false);
						
						// adjust the textbounds
						textBounds.Width -= leftAndRightButtonBounds.Width;
						textBounds.X += leftAndRightButtonBounds.Width;
					}
				}
			}

			// Paint the String
            Tortevio.ColumnStyles.S2.ThemePainter.DrawString(
                g,
                valueOfTextBox,
                ((Control)DataGridTableStyle.DataGrid).Font,
                foreBrush,
                textBounds,
                format,
                readOnly);

			// clip horizontal
			g.ResetClip();

		}

		/// <summary>
		/// Raise a repaint
		/// </summary>
		private void Repaint()
		{
			// The design surface and columns not yet attached to a grid are skipped. Otherwise the
			// editing control is hidden so that it does not show stale content over the repainted
			// grid.
			if(!DesignMode && DataGridTableStyle != null && DataGridTableStyle.DataGrid != null)
			{
				DataGridTableStyle.DataGrid.Invalidate();
				upDown.Visible = false;
			}

		}

		/// <summary>
		/// Repaints when a property affecting the display has changed
		/// </summary>
		private void OnRepaintNeeded(object sender, EventArgs e)
		{
			// Raise the repaint
			Repaint();
		}

	}
}
