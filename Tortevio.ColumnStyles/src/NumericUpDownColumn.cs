/*
 * Lets a DataGrid column show and edit decimal values through one shared up-down editing control.
 * Paint draws every cell itself as a static edit box with spin buttons and formatted text, and
 * Edit moves the real control over the current cell and loads the stored value into it. Typing
 * into the control flags the cell as edited, and Commit writes the value back only after that flag
 * is set. Commit runs the value through the BeforeCommit, range-check and CommitFailed steps. Most
 * property setters push the setting into the control and call Invalidate, which repaints the grid
 * and hides the control so that the painted cells show the new settings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;
using Tortevio.ColumnStyles.S2;

namespace Tortevio.ColumnStyles
{
	/// <summary>
	/// This is a custom control to be used within the DataGrid control.
	/// It is a NumericUpDown control that is displayed within a cell
	/// choosed from the keyboard navigasion or a mouse click or when
	/// it is AlwaysVisible true.
	/// </summary>
	public class NumericUpDownColumn : DataGridColumnStyle 
	{

		#region properties

		/// <summary>
		/// The one editing control shared by all rows. Edit places it over the current cell, and it
		/// is hidden or given empty bounds again when focus leaves, on abort or on commit.
		/// </summary>
		private ALVIRIONumericUpDown numericUpDown;

		[Description("Gets or sets the shortcut menu associated with the NumericUpDown control"), Category("NumericUpDown")]
		public ContextMenu ContextMenu 
		{
			get 
			{
				return numericUpDown.ContextMenu;
			}
			set 
			{ 
				numericUpDown.ContextMenu = value;
			}
		}

		private bool visibleInParentRow = true;
		/// <summary>
		/// When false, Paint leaves out the edit box and spin buttons for cells whose top-left
		/// point hit-tests as the grid's parent-rows area. The formatted text is still drawn there.
		/// </summary>
		[Description("Determine whether the control is shown in the parent row section of the datagrid, only applies if AlwaysVisible=true"),Category("NumericUpDown")]
		public bool VisibleInParentRow 
		{	
			get
			{
				return visibleInParentRow;
			}
			set
			{
				visibleInParentRow = value;
				Invalidate();
			}
		}

		[Description("Indicates whether the up-down control will increment and decrement the value when the UP ARROW and DOWN ARROW keys are pressed"), Category("NumericUpDown")]
		public bool InterceptArrowKeys 
		{
			get
			{
				return numericUpDown.InterceptArrowKeys;
			}
			set
			{
				numericUpDown.InterceptArrowKeys = value;
				Invalidate();
			}
		}

		[Description("Determines whether the up-down control should display the value it contains in hexadecimal format"), Category("NumericUpDown")]
		public bool Hexadecimal
		{
			get
			{
				return numericUpDown.Hexadecimal;
			}
			set
			{
				numericUpDown.Hexadecimal = value;
				Invalidate();
			}
		}

		[Description("Determines the alignment of the text in the up-down control"), Category("NumericUpDown")]
		public HorizontalAlignment TextAlign
		{
			get
			{
				return numericUpDown.TextAlign;
			}
			set
			{
				numericUpDown.TextAlign = value;
				Invalidate();
			}
		}

		[Description("Gets or sets the alignment of the up down buttons on the up-down control"), Category("NumericUpDown")]
		public LeftRightAlignment UpDownAlign 
		{
			get 
			{
				return numericUpDown.UpDownAlign;
			}
			set 
			{
				numericUpDown.UpDownAlign = value; 
				Invalidate();
			}
		}

		[Description("Indicates the number of decimal places to display"), Category("NumericUpDown")]
		public int DecimalPlaces 
		{
			get 
			{
				return numericUpDown.DecimalPlaces;
			}
			set 
			{
				numericUpDown.DecimalPlaces = value;
				Invalidate();
			}
		}

		[Description("Indicates the amount to increment/decrement on each button click"), Category("NumericUpDown")]
		public decimal Increment 
		{
			get 
			{
				return numericUpDown.Increment;
			}
			set 
			{
				numericUpDown.Increment = value;
				Invalidate();
			}
		}

		[Description("Indicates the maximum value of the NumericUpDown control"), Category("NumericUpDown")]
		public decimal Maximum 
		{
			get 
			{
				return numericUpDown.Maximum;
			}
			set 
			{
				numericUpDown.Maximum = value;
				Invalidate();
			}
		}

		[Description("Indicates the minimum value of the NumericUpDown control"), Category("NumericUpDown")]
		public decimal Minimum 
		{
			get
			{
				return numericUpDown.Minimum;
			}
			set 
			{
				numericUpDown.Minimum = value;
				Invalidate();
			}
		}

		[Description("Indicates whether thousands separators will be inserted between every three decimal digits"), Category("NumericUpDown")]
		public bool ThousandsSeparator 
		{
			get 
			{
				return numericUpDown.ThousandsSeparator;
			}
			set 
			{
				numericUpDown.ThousandsSeparator = value;
				Invalidate();
			}
		}

		private bool disabledWhenReadOnly = true;
		/// <summary>
		/// When true, Paint draws the box and buttons disabled if the table style, the column, the
		/// grid or the mapped DataColumn is read-only.
		/// </summary>
		[Description("Determines whether or not the NumericUpDown is show disabled when the column is readonly"), Category("NumericUpDown")]
		public bool DisabledWhenReadOnly
		{
			get
			{
				return disabledWhenReadOnly;
			}
			set
			{
				disabledWhenReadOnly = value;
				Invalidate();
			}
		}

		private bool smoothScrolling = true;
		[Description("Determines whether or not the scrolling follows standard DataGrid scrolling (false) or smoothes out the scrolling (true default)"), Category("Cell")]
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

		bool fillCellWithBackColor = false;
		/// <summary>
		/// Takes effect in Paint only when UsingTableStyleColors is false. It then makes the
		/// edit-box face use the same colour as the cell background.
		/// </summary>
		[Description("Determines whether to fill the entire cell with the selected BackColor color"), Category("Cell")]
		public bool FillCellWithBackColor 
		{
			get
			{
				return fillCellWithBackColor;
			}
			set
			{
				fillCellWithBackColor = value;
				Invalidate();


			}
		}

		Color backColor;
		[Description("The background color used to display the face of the control"), Category("NumericUpDown")]
		public Color BackColor 
		{
			get
			{
				return backColor;
			}
			set 
			{
				// Each colour setter rejects a colour that ThemePainter.IsColorTransparent reports
				// as transparent by throwing a plain Exception. The stored colour stays unchanged
				// in that case.
				if (S2.ThemePainter.IsColorTransparent(value))
				{
					Exception e = new Exception("Tortevio.ColumnStyles.TextBoxColumn does not support transparent BackColor");
					throw e;
				}
				backColor = value;
				Invalidate();
			}
		}

		Color foreColor;
		[Description("The foreground color used to display text on the control"), Category("NumericUpDown")]
		public Color ForeColor 
		{
			get
			{
				return foreColor;
			}
			set 
			{
				if (S2.ThemePainter.IsColorTransparent(value))
				{
					Exception e = new Exception("Tortevio.ColumnStyles.TextBoxColumn does not support transparent ForeColor");
					throw e;
				}
				foreColor = value;
				Invalidate();
			}
		}

		Color activeBackColor;
		[Description("The background color when the control has the focus"), Category("NumericUpDown")]
		public Color ActiveBackColor 
		{
			get
			{
				return activeBackColor;
			}
			set 
			{
				if (S2.ThemePainter.IsColorTransparent(value))
				{
					Exception e = new Exception("Tortevio.ColumnStyles.TextBoxColumn does not support transparent ActiveBackColor");
					throw e;
				}
				activeBackColor = value;
				Invalidate();
			}
		}

		Color activeForeColor;
		[Description("The foreground color when the control has the focus"), Category("NumericUpDown")]
		public Color ActiveForeColor
		{
			get
			{
				return activeForeColor;
			}
			set 
			{
				if (S2.ThemePainter.IsColorTransparent(value))
				{
					Exception e = new Exception("Tortevio.ColumnStyles.TextBoxColumn does not support transparent ActiveForeColor");
					throw e;
				}
				activeForeColor = value;
				Invalidate();
			}
		}

		private bool usingTableStyleColors = true;
		/// <summary>
		/// When true, Edit and Paint take the fore colour from the table style and alternate the
		/// back colour by row parity. When false, they use this column's own colour properties.
		/// </summary>
		[Description("Determines whether the colors in the cell are the TableStyle Colors or the user settable Colors"), Category("NumericUpDown")]
		public bool UsingTableStyleColors 
		{
			get
			{
				return usingTableStyleColors;
			}
			set
			{
				usingTableStyleColors = value;
				Invalidate();
			}
		}

		private bool showCellMargins = true;
		/// <summary>
		/// The margins come from marginX and marginY: 2 pixels on each side horizontally and 1
		/// pixel vertically.
		/// </summary>
		[Description("Shows a small margin round the control when true, when false the control fills the entire cell"), Category("Cell")]
		public bool ShowCellMargins 
		{
			get
			{
				return showCellMargins;
			}
			set
			{
				showCellMargins = value;
				Invalidate();
			}
		}

		#endregion properties

		#region local fields

		private bool alwaysVisible = true;
		/// <summary>
		/// When false, Paint draws only the text, and the box and buttons appear only through the
		/// real control during editing.
		/// </summary>
		[Description("Determine whether the control is always visible, or only visible when the cell is the current cell"), Category("NumericUpDown")]
		public bool AlwaysVisible 
		{
			get 
			{
				return alwaysVisible;
			}
			set 
			{
				alwaysVisible = value;
				Invalidate();
			}
		}

		/// <summary>
		/// isEditing is true from the moment Edit loads a value until the cell commits, aborts or
		/// concedes focus. userJustStartedEditing becomes true on the first text change made while
		/// isEditing is true.
		/// </summary>
		private bool isEditing = false;
		private bool userJustStartedEditing = false;
		private int marginX = 2;
		private int marginY = 1;
		/// <summary>
		/// The control's text as it was loaded by Edit. Commit puts it back when a failed commit is
		/// not retried.
		/// </summary>
		private string oldText = string.Empty;

		#endregion local fields

		#region contructor

		/// <summary>
		/// Initializes a new instance of the NumericUpDownColumn class.
		/// </summary>
		public NumericUpDownColumn() : base()
		{ 
			Licenser.Enforce(this);

			// Inside the constructor, the control starts hidden and with arrow-key stepping off.
			// The four colour fields are seeded from its window colours, so the column's own
			// colours start out equal to the control's defaults.
			numericUpDown = new ALVIRIONumericUpDown();
			
			numericUpDown.InterceptArrowKeys = false;

			numericUpDown.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			numericUpDown.BackColor = Color.FromKnownColor(KnownColor.Window);
			numericUpDown.ForeColor = Color.FromKnownColor(KnownColor.WindowText);
			numericUpDown.Visible = false;
			numericUpDown.TabStop	= true;

			backColor = numericUpDown.BackColor;
			foreColor = numericUpDown.ForeColor;
			activeBackColor = numericUpDown.BackColor;
			activeForeColor = numericUpDown.ForeColor;

			numericUpDown.VisibleChanged += new System.EventHandler(numericUpDown_VisibleChanged);
			numericUpDown.TextChanged += new EventHandler(numericUpDown_TextChanged);

			// Changes to the base column's read-only state, null text, font or mapping name all go
			// through Invalidate, so the grid is redrawn with the new settings.
			ReadOnlyChanged += new System.EventHandler(PropertyChanged);
			NullTextChanged += new System.EventHandler(PropertyChanged);
			FontChanged += new EventHandler(PropertyChanged);
			MappingNameChanged += new EventHandler(PropertyChanged);
		}

		#endregion contructor

		#region internal mumbers

		private void numericUpDown_VisibleChanged(object sender, System.EventArgs e)
		{
			Control g = (Control)sender;
			bool visible = g.Visible;
		}
		private void OnDataGridScroll(object sender, System.EventArgs e)
		{
			numericUpDown.Visible = false;
			SmoothScroller.StartScrolling();
		}
		/// <summary>
		/// Edit sets the control's text before it sets isEditing, so text that is loaded into the
		/// control does not count here. Only the first later change marks the cell as edited, and
		/// it tells the grid through ColumnStartedEditing.
		/// </summary>
		private void numericUpDown_TextChanged(object sender, EventArgs e)
		{
			if (isEditing && !userJustStartedEditing) 
			{
				userJustStartedEditing = true;
				ColumnStartedEditing(numericUpDown);
				numericUpDown.Focus();
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected override void ConcedeFocus()
		{
			// If the user never typed, the cell is simply left. The control gets empty bounds and
			// nothing is committed.
			if (!userJustStartedEditing) 
			{
				isEditing = false;
				numericUpDown.Bounds = Rectangle.Empty;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected override void Abort(int rowNum)
		{
			// Abort clears both flags, so a following Commit returns at its early exit without
			// writing.
			numericUpDown.Bounds = Rectangle.Empty;
			isEditing = false;
			userJustStartedEditing = false;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected override bool Commit(CurrencyManager source, int rowNum)
		{
			// The control is taken out of the cell first, so it is gone whichever path Commit
			// leaves by.
			numericUpDown.Bounds = Rectangle.Empty;	

			// If only Edit has run and no text was typed, the stored value is left as it is.
			if (!userJustStartedEditing) 
			{
				isEditing = false;
				// don't trigger commit if we just setup the cell and the user
				// then closes the form.
				return true;
			}

			object proposedValue = null;
			bool retry = true;
			BeforeCommitEventArgs be = null;
			CommitFailedEventArgs fe = null;

			// The typed text is the first proposal. In hexadecimal mode the control's decimal
			// Value is used instead, because the hex text would not convert to a decimal later on.
			proposedValue = numericUpDown.Text;
			if (numericUpDown.Hexadecimal && !this.NullText.Equals(proposedValue))
			{
				proposedValue = numericUpDown.Value;
			}
                        
			// Each pass builds a proposal, lets BeforeCommit veto or replace it, checks it against
			// Minimum and Maximum, and writes it. Any exception goes to CommitFailed, whose
			// handler can set Retry and put a replacement in ProposedValue for the next pass.
			// Example: with Maximum 100, a typed 150 throws the range exception; if the handler
			// sets Retry and ProposedValue to 100, the second pass writes 100.
			while (retry) 
			{
				try 
				{
					if (fe != null) 
					{
						proposedValue = fe.ProposedValue;
					}

					// Text equal to NullText is stored as DBNull.
					if (this.NullText.Equals(proposedValue))
					{
						proposedValue = Convert.DBNull;
					}

					object currentRow = source.Current;
					object previousValue = GetColumnValueAtRow(source, rowNum);

					be = new BeforeCommitEventArgs(currentRow, previousValue, proposedValue, rowNum);
					OnBeforeCommit(this, be);

					if (!be.Cancel)
					{
						// check that the number the user entered does not exceed the 
						// limits as defined by the maximum and minimums set in this object

						decimal testVal = be.ProposedValue is DBNull ? this.numericUpDown.Minimum : Convert.ToDecimal(be.ProposedValue);


						if (testVal > this.numericUpDown.Maximum) 
						{
							throw new Exception("Proposed Value is greater than Maximum");
						}

						if (testVal < this.numericUpDown.Minimum) 
						{
							throw new Exception("Proposed Value is less than Minimum");
						}

						SetColumnValueAtRow(source, rowNum, be.ProposedValue);

						OnAfterCommit(this, currentRow, previousValue, rowNum);
					}

					retry = false;
				}
				catch(Exception e) 
				{
					object currentRow = source.Current;
					object previousValue = GetColumnValueAtRow(source, rowNum);
					fe = new CommitFailedEventArgs(currentRow, previousValue, be.ProposedValue, e, rowNum);
					OnCommitFailed(this, fe);
					retry = fe.Retry;

					// Without a retry, the control goes back to Minimum and the text loaded by
					// Edit. The flags are cleared and the method still returns true, so the grid
					// moves on with the stored value unchanged.
					if (!fe.Retry)
					{
						// reset value to minimum when the item fails
						// so that everything will be positive
						numericUpDown.Value = numericUpDown.Minimum;

						// this sets the text back to the text that was there before
						// this control was made visible. While I can arguably see an
						// argument for not resetting this when retry == true I think
						// that it would be too confusing for the user to see a partial
						// change, then try again....
						
						numericUpDown.Text = oldText;
						isEditing = false;
						userJustStartedEditing = false;

						return true;
					}
				}
			} // while (retry) 
			
			isEditing = false;
			userJustStartedEditing = false;

			return true;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
		{
			// Nothing is placed over the cell when the grid, the column or, for DataRowView
			// sources, the mapped DataColumn is read-only.
			if (readOnly || ReadOnly)
			{
				return;
			}
			if (source.Current is DataRowView)
			{
				DataRowView view = (DataRowView)source.Current;
				DataRow row = view.Row;
				if (row.Table.Columns[this.MappingName].ReadOnly)
				{
					return;
				}

				// When the current row has an error on this column (names are compared
				// case-insensitively), the control is narrowed by 15 pixels. In left-to-right
				// layout it is also shifted 15 pixels right, so the right edge stays where it was.
				if (row.HasErrors) 
				{
					DataColumn[] colErrors = row.GetColumnsInError();
					foreach (DataColumn e in colErrors) 
					{
						if (e.ColumnName.ToUpper() == this.MappingName.ToUpper()) 
						{
							if (numericUpDown.RightToLeft == RightToLeft.No)
							{
								bounds.X += 15;
								bounds.Width-=15;
							}
							else
							{
								bounds.Width-=15;
							}
						}
					}
				}

			}

			if (!isEditing) 
			{
				Color controlBackColor;
				Color controlForeColor;
				// Colours are chosen only on entry. Odd row numbers take AlternatingBackColor; for
				// example, row 3 gets AlternatingBackColor and row 4 gets BackColor.
				if (this.usingTableStyleColors)
				{
					controlForeColor = DataGridTableStyle.ForeColor;
					if (rowNum%2 != 0)
					{
						controlBackColor = DataGridTableStyle.AlternatingBackColor;
					}
					else
					{
						controlBackColor = DataGridTableStyle.BackColor;
					}
				}
				else
				{
					controlBackColor = this.activeBackColor;
					controlForeColor = this.activeForeColor;
				}

				object currentRow = source.Current;
				object previousValue = GetColumnValueAtRow(source, rowNum);
				
				// The CellEdit handler can change the suggested control colours or set ReadOnly.
				// ReadOnly stops the control from being positioned or loaded.
				CellEditEventArgs er = new CellEditEventArgs(currentRow, previousValue, rowNum, false, controlForeColor, controlBackColor);
				OnCellEdit(this, er);

				if (er.ReadOnly)
				{
					numericUpDown.Focus();
					return;
				} 

				numericUpDown.ForeColor = er.ControlForeColor;
				numericUpDown.BackColor = er.ControlBackColor;
			}

			if (!isEditing)
			{
				if (cellIsVisible)
				{
					// make the control be the same place as the rectangle 
					Rectangle controlBounds = bounds;
					// Example: a cell at (10,5) of size 100x20 becomes a control at (12,6) of size
					// 96x18.
					if (showCellMargins)
					{
						controlBounds.X += marginX;
						controlBounds.Y += marginY;
						controlBounds.Height -= (marginY*2);
						controlBounds.Width -= (marginX*2);
					}
					numericUpDown.Bounds = controlBounds;
					numericUpDown.Visible = true;

					// A DBNull value shows NullText and sets Value to Minimum. Any other value is
					// clamped into Minimum..Maximum before it is assigned to Value, which keeps
					// the assignment inside the control's range. Outside hexadecimal mode, the
					// text is then set to the stored value's own string.
					numericUpDown.Text = "";
					object o = GetColumnValueAtRow(source, rowNum);
					
					if (o is DBNull)
					{
						o = NullText;
						numericUpDown.Value = numericUpDown.Minimum;
						numericUpDown.Text = o.ToString();
					}
					else
					{
						decimal _dec  = Convert.ToDecimal( o );
						if (_dec > numericUpDown.Maximum)
						{
							_dec = numericUpDown.Maximum;
						}
						
						if (_dec < numericUpDown.Minimum)
						{
							_dec = numericUpDown.Minimum;
						}

						if (numericUpDown.Hexadecimal)
						{
							numericUpDown.Value = _dec;
						}
						else
						{
							numericUpDown.Value = _dec;
							numericUpDown.Text = o.ToString();
						}
					}
					// oldText and isEditing are set only after the text is loaded, so the loading
					// does not trigger the edited flag in numericUpDown_TextChanged.
					oldText = numericUpDown.Text;
					isEditing = true;
					numericUpDown.Focus();
				}
				else 
				{
					numericUpDown.Visible = false;
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected override int GetMinimumHeight()
		{
			// Only one vertical margin is added to the control's height here.
			return numericUpDown.Height + marginY;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected override int GetPreferredHeight(Graphics g, object value)
		{
			return numericUpDown.Height + marginY;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected override Size GetPreferredSize(Graphics g, object value)
		{
			// Width is the measured text plus both horizontal margins, plus 1 for solid grid
			// lines, plus 18 for the spin buttons. For example, text measuring 30x13 with solid
			// lines gives 30+4+1+18 = 53 by 13+2 = 15. A null value throws on ToString, and any
			// exception falls back to 50 wide at the minimum height.
			try 
			{
				string s = value.ToString();

				Size sz = Size.Ceiling(g.MeasureString(s, this.DataGridTableStyle.DataGrid.Font));
				sz.Width += ((marginX*2) + (this.DataGridTableStyle.GridLineStyle == DataGridLineStyle.Solid ? 1 : 0));
				sz.Height += (marginY*2);
				sz.Width += 18;

				return sz;
			}
			catch 
			{
				return new Size(50, GetMinimumHeight());
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected override void SetDataGridInColumn(DataGrid value)
		{
			// Outside design mode, read-only changes on the table style also repaint the grid.
			// That matters because Paint's disabled state depends on them.
			if (value != null)
			{
				numericUpDown.SetDataGrid(value);
				
				if (!this.DesignMode && this.DataGridTableStyle != null) 
				{
					this.DataGridTableStyle.ReadOnlyChanged += new EventHandler(PropertyChanged);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum)
		{
			// Forwards with alignToRight false.
			this.Paint(g, bounds, source, rowNum, false);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, bool alignToRight)
		{
			// Starts from the column's own BackColor and ForeColor. The main overload may replace
			// both later.
			Brush backBrush = new SolidBrush(BackColor);
			Brush foreBrush = new SolidBrush(ForeColor);
			Paint(g, bounds, source, rowNum, backBrush, foreBrush, alignToRight);
		}
		
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
		{
			Color backBrushColor = ((SolidBrush)backBrush).Color;
			Color foreBrushColor = ((SolidBrush)foreBrush).Color;
			Color cellBackColor = ((SolidBrush)backBrush).Color;
			// The cell counts as selected when both brush colours equal the table style's
			// selection colours. Selected cells keep those brush colours instead of the per-row
			// ones.
			bool isReverse = (cellBackColor == this.DataGridTableStyle.SelectionBackColor && foreBrushColor == this.DataGridTableStyle.SelectionForeColor);  

			Point pt = new Point(bounds.X, bounds.Y);
			// The cell's top-left point is hit-tested against the grid. A ParentRows result is
			// what isNewRow records.
			DataGrid.HitTestInfo hti = DataGridTableStyle.DataGrid.HitTest(pt);
			bool isNewRow = hti.Type == DataGrid.HitTestType.ParentRows;

			bool alwaysShow = true;
			if (!visibleInParentRow)
			{
				if (isNewRow)
				{
					alwaysShow = false;
				}
			}



			bool isDisabled = false;
			if (disabledWhenReadOnly)
			{
				isDisabled = this.DataGridTableStyle.ReadOnly || this.ReadOnly || this.DataGridTableStyle.DataGrid.ReadOnly;
				if (!isDisabled)
				{
					if (source.Current is DataRowView)
					{
						DataRowView view = (DataRowView)source.Current;
						DataRow row = view.Row;
						isDisabled = row.Table.Columns[this.MappingName].ReadOnly;
					}
				}
			}

			// The error-column narrowing is done only when not right-aligned. It uses the painted
			// row from source.List, not the current row.
			if (!alignToRight && source.Current is DataRowView)
			{
				DataRowView view = (DataRowView)source.List[rowNum];
				DataRow row = view.Row;

				if (row.HasErrors) 
				{
					DataColumn[] colErrors = row.GetColumnsInError();
					foreach (DataColumn e in colErrors) 
					{
						if (e.ColumnName.ToUpper() == this.MappingName.ToUpper()) 
						{
							bounds.Width-=15;
						}
					}
				}

			}

				string text = numericUpDown.Text;
				object value = GetColumnValueAtRow(source, rowNum);
				if (value is DBNull)
				{
					value = NullText;
					text = value.ToString();
				}
				else
				{
					// The format string is a letter followed by a digit count: "N" with a
					// thousands separator, "F" without it, or "X" in hex. For example,
					// DecimalPlaces 2 gives "F2" or "N2". Hex truncates the value to an int and
					// uses "X0", so 255.9 is passed as 255.
					string format = string.Empty;
					int deci = numericUpDown.DecimalPlaces;
					if (numericUpDown.ThousandsSeparator)
					{
						format = "N";
					}
					else
					{
						format = "F";
					}
					if (numericUpDown.Hexadecimal)
					{
						format = "X";
						value = (Convert.ToInt32(decimal.Truncate(Convert.ToDecimal(value))));
						deci = 0;
					}

					text = StringFormatter.Formatted(value, format + deci.ToString());
				}
              	
				// The box is as tall as the real control, not the cell, and it is inset by the
				// margins when they are on.
				Rectangle rect  = bounds;
				rect.Height = numericUpDown.Height;
				if (showCellMargins)
				{
					// Added just to give the control a bit of margin in the DataGrid
					rect.X = rect.X+marginX;
					rect.Y = rect.Y+marginY;
					rect.Width -= (marginX*2);
				}

				Rectangle b = bounds;

				{
					// The clip rectangle keeps drawing off the row headers. When left-aligned, a
					// cell starting under the header is clipped from header width plus 2; for
					// example, header 40 and X 30 clip from 42. When right-aligned, the width is
					// cut so the right edge stays clear of the header by 2 pixels.
					int headerWidth = this.DataGridTableStyle.RowHeaderWidth;

					if (DataGridTableStyle.RowHeadersVisible)
					{
						if (alignToRight)
						{
							if ((b.X + b.Width) > DataGridTableStyle.DataGrid.Width - headerWidth)
							{											
								b.Width = DataGridTableStyle.DataGrid.Width - headerWidth - b.X - 2;
							}
						}
						else
						{
							if (b.X < headerWidth)
							{											
								b.X = headerWidth +2;
							}	
						}

					}

					g.SetClip(b);

					// draw the background, as it's already got all the info it needs too
					g.FillRectangle(backBrush, bounds); 

					// Per-row or column colours replace the brush colours only for normal cells.
					// Selected cells and parent-row cells keep the colours they were painted with.
					if (!isNewRow && !isReverse)
					{
						// Set Colors
						if (this.usingTableStyleColors)
						{
							foreBrushColor = DataGridTableStyle.ForeColor;
							if (rowNum%2 != 0)
							{
								cellBackColor = DataGridTableStyle.AlternatingBackColor;
							}
							else
							{
								cellBackColor = DataGridTableStyle.BackColor;
							}
						}
						else
						{
							cellBackColor = this.backColor;
							foreBrushColor = this.foreColor;
							if (this.fillCellWithBackColor)
							{
								backBrushColor = cellBackColor;
							}

						}
						
					}

					object currentRow = source.List[rowNum];
					object previousValue = GetColumnValueAtRow(source, rowNum);
				
					// CellPaint handlers can override the control back, fore and cell back
					// colours. The cell is refilled with the returned CellBackColor over the first
					// fill.
					CellPaintEventArgs e = new CellPaintEventArgs(currentRow, previousValue, rowNum, backBrushColor, foreBrushColor, cellBackColor, isReverse, isNewRow);
					OnCellPaint(this, e);

					backBrush  = new SolidBrush(e.ControlBackColor);
					foreBrush = new SolidBrush(e.ControlForeColor);

					Brush b2 = new SolidBrush(e.CellBackColor);
					g.FillRectangle(b2, bounds);

					// init the align var
					ContentAlignment align = ContentAlignment.TopLeft;
					// Maps the control's text alignment to a top-row content alignment, so text
					// sits at the top of textRect. Left and any other value fall to TopLeft.
					switch (numericUpDown.TextAlign) 
					{
						case HorizontalAlignment.Center:
							align = ContentAlignment.TopCenter;
							break;
						case HorizontalAlignment.Right:
							align = ContentAlignment.TopRight;
							break;
						default:
							align = ContentAlignment.TopLeft;
							break;
					}

					StringFormat format = StringFormatter.CreateStringFormat(alignToRight, align, false);
					Rectangle textRect;
					Rectangle buttonRect;

					// The text area is the box inset 2 pixels top and bottom. Buttons are cut from
					// it only when they are drawn.
					textRect = rect;
					textRect.Y = textRect.Y + 2;
					textRect.Height = textRect.Height - 4;

					if (alwaysVisible)
					{
						if (alwaysShow)
						{
							S2.ThemePainter.DrawEditBox(g, rect, isDisabled, backBrush, false);

							buttonRect = rect;
							bool buttonsOnRight = true;
							// Buttons go on the right for Right alignment in left-to-right layout,
							// or for Left alignment in right-to-left layout. Otherwise they go on
							// the left.
							buttonsOnRight = ((numericUpDown.UpDownAlign == LeftRightAlignment.Right) && !alignToRight) | ((numericUpDown.UpDownAlign != LeftRightAlignment.Left) ? false : alignToRight);
							if (buttonsOnRight)
							{
								// Each button column is 16 wide, placed 18 from the box's right
								// edge. Its height is inset 2 top and bottom and split into an up
								// half and a down half. Example: a box at X 12, width 96 and
								// height 18 gives buttons at X 90, each 7 high, with the lower one
								// starting 7 pixels below the upper.
								buttonRect.X = buttonRect.X + buttonRect.Width - 18;
								buttonRect.Width = 16;
								buttonRect.Y += 2;
								buttonRect.Height -= 4;
								Rectangle cutRect = buttonRect;
								cutRect.Height -= buttonRect.Height/2;							
								S2.ThemePainter.DrawSpinButton(g, cutRect, ScrollButton.Up, isDisabled, false);
								cutRect.Y += buttonRect.Height / 2;
								S2.ThemePainter.DrawSpinButton(g, cutRect, ScrollButton.Down, isDisabled, false);
								textRect.Width -= buttonRect.Width;
							}
							else
							{
								buttonRect.X += 2;
								buttonRect.Width = 16;
								buttonRect.Y += 2;
								buttonRect.Height -= 4;
								Rectangle cutRect = buttonRect;
								cutRect.Height -= buttonRect.Height/2;							
								S2.ThemePainter.DrawSpinButton(g, cutRect, ScrollButton.Up, isDisabled, false);
								cutRect.Y += buttonRect.Height / 2;
								S2.ThemePainter.DrawSpinButton(g, cutRect, ScrollButton.Down, isDisabled, false);
								textRect.Width -= buttonRect.Width;
								textRect.X += buttonRect.Width;
							}
						}
					}
					
					// The text is drawn whether or not the box and buttons were drawn.
					S2.ThemePainter.DrawString(g, text, DataGridTableStyle.DataGrid.Font, foreBrush, textRect, format, isDisabled);

					// don't forget to clear the clipping...
					g.ResetClip();
				}

		}
		#endregion internal mumbers

		#region private helper functions
		private void PropertyChanged(object sender, EventArgs e) 
		{
			Invalidate();
		}

		/// <summary>
		/// Does nothing in design mode or before the column is attached to a grid. Otherwise it
		/// repaints the whole grid and hides the editing control, which would still show the old
		/// settings.
		/// </summary>
		private void Invalidate() 
		{
			if (!this.DesignMode && this.DataGridTableStyle != null && this.DataGridTableStyle.DataGrid != null) 
			{
				DataGridTableStyle.DataGrid.Invalidate();
				// don't forget to take the control away so that it will repaint on the base of the
				// control's properties.
				numericUpDown.Visible = false;
			}
		}
		#endregion private helper functions
		#region delegates and events
		public delegate void BeforeCommitEventHandler(object source, BeforeCommitEventArgs e);
		public event BeforeCommitEventHandler BeforeCommit;

		/// <summary>
		/// The event raisers pass this column as the sender, not their source parameter. Each skips
		/// the call when no handler is attached.
		/// </summary>
		private void OnBeforeCommit(object source, BeforeCommitEventArgs e)
		{
			if (BeforeCommit != null)
			{
				this.BeforeCommit(this, e);				
			}
		}

		public delegate void AfterCommitEventHandler(object source, AfterCommitEventArgs e);
		public event AfterCommitEventHandler AfterCommit;

		private void OnAfterCommit(object source, object currentRow, object previousValue, int position)
		{

			// The event arguments are built even when nothing subscribes.
			Tortevio.ColumnStyles.AfterCommitEventArgs e = new Tortevio.ColumnStyles.AfterCommitEventArgs(currentRow, previousValue, position);
			if (AfterCommit != null)
			{
				this.AfterCommit(this, e);				
			}
		}

		public delegate void CommitFailedEventHandler(object source, CommitFailedEventArgs e);
		public event CommitFailedEventHandler CommitFailed;

		private void OnCommitFailed(object source, CommitFailedEventArgs e)
		{
			if (CommitFailed != null)
			{
				this.CommitFailed(this, e);				
			}
		}

		public delegate void CellPaintEventHandler(object source, CellPaintEventArgs e);
		public event CellPaintEventHandler CellPaint;

		private void OnCellPaint(object source, CellPaintEventArgs e)
		{
			if (CellPaint != null)
			{
				this.CellPaint(this, e);				
			}
		}

		public delegate void CellEditEventHandler(object source, CellEditEventArgs e);
		public event CellEditEventHandler CellEdit;

		private void OnCellEdit(object source, CellEditEventArgs e)
		{
			if (CellEdit != null)
			{
				this.CellEdit(this, e);				
			}
		}		
		#endregion delegates and events
	}
}
