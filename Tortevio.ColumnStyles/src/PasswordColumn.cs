/*
 * Shows a DataGrid column whose cells draw a run of PasswordChar characters instead of the stored
 * value, and edits the cell through a hosted ALVIRIOTextBox that Edit places over the cell. Edit
 * fills the box with the mask, stores it in forceValue and sets the editting flag. The box's first
 * TextChanged after that sets editted and tells the grid editing began. Commit writes the box text
 * through the BeforeCommit, AfterCommit and CommitFailed events. Paint works out colours,
 * error-icon and row-header clipping, raises CellPaint, and draws the mask text. Every appearance
 * property setter calls OnAppearanceChanged, which invalidates the grid and hides the box.
 */
using System;
using System.Data;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.ComponentModel;
using Tortevio.ColumnStyles.S2;

namespace Tortevio.ColumnStyles
{
	/// <summary>
	/// A DataGrid column style that masks the stored value with PasswordChar when painted and edits
	/// it through a hosted ALVIRIOTextBox; commits go through the BeforeCommit, AfterCommit and
	/// CommitFailed events.
	/// </summary>
	public class PasswordColumn : DataGridColumnStyle 
	{
		#region Instance Variables

		/// <summary>
		/// Hosted edit control; it is hidden until Edit gives it the cell's bounds, and it is
		/// shrunk to an empty rectangle on Commit, Abort and an unedited ConcedeFocus.
		/// </summary>
		private ALVIRIOTextBox txtChild;
		private bool usingTableStyleColors = true;
		private Color backColor;
		private Color foreColor;
		/// <summary>
		/// Colours used for the text box while editing when UsingTableStyleColors is false; exposed
		/// as ActiveBackColor and ActiveForeColor.
		/// </summary>
		private Color backColorActiveTableStyle;
		private Color foreColorActiveTableStyle;
		private bool bolShowBorder = false;
		private bool bolShowNulls = false;
		private bool bolAlwaysVisible = true;
		private bool fillCellWithBackColor = false;
		private char charPasswordChar = '*';
		private bool bolAutoSelect = true;
		/// <summary>
		/// Number of mask characters drawn; 0 means one mask character per character of the value's
		/// string form.
		/// </summary>
		private int length = 6;
		/// <summary>
		/// True from the moment Edit shows the text box until Commit, Abort or an unedited
		/// ConcedeFocus clears it.
		/// </summary>
		private bool editting = false;
		/// <summary>
		/// Set by the first TextChanged while editting is true; Commit only writes to the source
		/// when this is set.
		/// </summary>
		private bool editted = false;
		/// <summary>
		/// Text the box held when editing started, restored into the box when a failed commit is
		/// not retried.
		/// </summary>
		private string forceValue = string.Empty;
		private bool bolShowBorderingMargins = true;
		private bool disabledWhenReadOnly = true;
		/// <summary>
		/// Pixel insets applied on each side when ShowCellMargins is true; both margins are doubled
		/// when shrinking width or height.
		/// </summary>
		private int lefthMargin = 2;
		private int topMargin = 1;
		private bool showPasswordInEdit = false;
		private bool _smoothScrolling = true;
		private bool _visibleInParentRow = true;
		#endregion

		#region Public Delegates
		public delegate void BeforeCommitEventHandler(object source, BeforeCommitEventArgs e);
		public delegate void AfterCommitEventHandler(object source, AfterCommitEventArgs e);
		public delegate void CommitFailedEventHandler(object source, CommitFailedEventArgs e);
		public delegate void CellPaintEventHandler(object source, CellPaintEventArgs e);
		public delegate void CellEditEventHandler(object source, CellEditEventArgs e);
		#endregion
		
		#region Constructors

		public PasswordColumn() : base()
		{ 
			// Licenser.Enforce is called with this instance before the child control is created.
			Tortevio.ColumnStyles.S2.Licenser.Enforce(this);
			this.txtChild = new ALVIRIOTextBox (); 
			this.txtChild.BorderStyle = BorderStyle.None;
			this.txtChild.BackColor = Color.FromKnownColor(KnownColor.Window);
			this.txtChild.ForeColor = Color.FromKnownColor(KnownColor.WindowText);
			this.txtChild.Visible = false;
			this.txtChild.TabStop = true;
			// Custom and active colours start as the box's system window colours, so switching
			// UsingTableStyleColors off shows window colours until they are set.
			this.backColor = this.txtChild.BackColor;
			this.foreColor = this.txtChild.ForeColor;
			this.backColorActiveTableStyle = this.txtChild.BackColor;
			this.foreColorActiveTableStyle = this.txtChild.ForeColor;
			this.txtChild.VisibleChanged += new EventHandler(this.txtChild_VisibleChanged);
			this.txtChild.TextChanged += new EventHandler(this.txtChild_TextChanged);
			// These base property changes only need a repaint, so each one is routed to
			// delegate_Event.
			base.ReadOnlyChanged +=new EventHandler(delegate_Event);
			base.NullTextChanged +=new EventHandler(delegate_Event);
			base.FontChanged +=new EventHandler(delegate_Event);
			base.MappingNameChanged +=new EventHandler(delegate_Event);		
		}
	
		#endregion
		
		#region Public Properties

		[CategoryAttribute("Password"),
		DescriptionAttribute("Gets or sets the shortcut menu associated with the password cell")]
		public ContextMenu ContextMenu 
		{
			get
			{
				return this.txtChild.ContextMenu;
			}
			set
			{
				this.txtChild.ContextMenu = value;
			}
		}

		[CategoryAttribute("Password"),
		DescriptionAttribute("Determine whether the control is shown in the parent row section of the datagrid, only applies if AlwaysVisible=true")]
		public bool VisibleInParentRow
		{
			get
			{
				return this._visibleInParentRow;
			}
			set
			{
				this._visibleInParentRow = value;
				this.OnAppearanceChanged();
			}
		}

		[CategoryAttribute("Password"),
		DescriptionAttribute("Determines whether or not the textbox is show disabled when the column is readonly")]
		public bool DisabledWhenReadOnly
		{
			get
			{
				return this.disabledWhenReadOnly;
			}
			set
			{
				this.disabledWhenReadOnly = value;
				this.OnAppearanceChanged();
			}
		}

		[CategoryAttribute("Password"),
		DescriptionAttribute("Determines whether the colors in the cell are the TableStyle Colors or the user settable Colors")]
		public bool UsingTableStyleColors
		{
			get
			{
				return this.usingTableStyleColors;
			}
			set
			{
				this.usingTableStyleColors = value;
				this.OnAppearanceChanged();
			}
		}

		[CategoryAttribute("Cell"),
		DescriptionAttribute("Determines whether or not the scrolling follows standard DataGrid scrolling (false) or smoothes out the scrolling (true default)")]
		public bool SmoothScrolling
		{
			get { return _smoothScrolling; }
			// Only stored here; OnDataGridScroll is the only code shown that touches
			// SmoothScroller.
			set	{ _smoothScrolling = value; }
		}

		[CategoryAttribute("Password"),
		DescriptionAttribute("The background color used to display the face of the control")]
		public Color BackColor
		{
			get
			{
				return this.backColor;
			}
			set
			{
				// Transparent colours are rejected with an exception, and the field keeps its
				// previous value.
				if (S2.ThemePainter.IsColorTransparent(value))
				{
					Exception ex = new Exception("Tortevio.ColumnStyles.PasswordColumn does not support transparent BackColor");
					throw ex;
				}
				else 
				{
					this.backColor = value;
					this.OnAppearanceChanged();
				}
			}
		}

		[CategoryAttribute("Password"),
		DescriptionAttribute("The foreground color used to display text on the control")]
		public Color ForeColor
		{
			get
			{
				return this.foreColor;
			}
			set
			{
				if (S2.ThemePainter.IsColorTransparent(value)) 
				{
					Exception ex = new Exception("Tortevio.ColumnStyles.PasswordColumn does not support transparent ForeColor");
					throw ex;
				}
				else 
				{
					this.foreColor = value;
					this.OnAppearanceChanged();
				}
			}
		}

		[CategoryAttribute("Password"),
		DescriptionAttribute("The background color when the control has the focus")]
		public Color ActiveBackColor
		{
			get
			{
				return this.backColorActiveTableStyle;
			}
			set
			{
				if (S2.ThemePainter.IsColorTransparent(value)) 
				{
					Exception ex = new Exception("Tortevio.ColumnStyles.PasswordColumn does not support transparent ActiveBackColor");
					throw ex;
				}
				else 
				{
					this.backColorActiveTableStyle = value;
					this.OnAppearanceChanged();
				}
			}
		}

		[CategoryAttribute("Password"),
		DescriptionAttribute("The foreground color when the control has the focus")]
		public Color ActiveForeColor
		{
			get
			{
				return this.foreColorActiveTableStyle;
			}
			set
			{
				if (S2.ThemePainter.IsColorTransparent(value))
				{
					Exception ex = new Exception("Tortevio.ColumnStyles.PasswordColumn does not support transparent ActiveForeColor");
					throw ex;
				}
				else 
				{
					this.foreColorActiveTableStyle = value;
					this.OnAppearanceChanged();
				}
			}
		}

		[CategoryAttribute("Password"),
		DescriptionAttribute("Determine whether the control is always visible, or only visible when the cell is the current cell")]
		public bool AlwaysVisible
		{
			get
			{
				return this.bolAlwaysVisible;
			}
			set
			{
				this.bolAlwaysVisible = value;
				this.OnAppearanceChanged();
			}
		}

		[CategoryAttribute("Password"),
		DescriptionAttribute("Indicates the character to display hiding the actual password")]
		public char PasswordChar
		{
			get
			{
				return this.charPasswordChar;
			}
			set
			{
				this.charPasswordChar = value;
				this.OnAppearanceChanged();
			}
		}

		[CategoryAttribute("Password"),
		DescriptionAttribute("Determines whether null values are masked by the PasswordChar or not")]
		public bool ShowNulls
		{
			get
			{
				return this.bolShowNulls;
			}
			set
			{
				this.bolShowNulls = value;
				this.OnAppearanceChanged();
			}
		}

		[CategoryAttribute("Password"),
		DescriptionAttribute("Determines whether the textbox in the cell has a border or not")]
		public bool ShowBorder
		{
			get
			{
				return this.bolShowBorder;
			}
			set
			{
				this.bolShowBorder = value;
				// Paint reads bolShowBorder to decide whether ThemePainter.DrawEditBox draws an
				// edit-box frame around the text.
				this.txtChild.BorderStyle = (value ? BorderStyle.Fixed3D: BorderStyle.None);
				OnAppearanceChanged();
			}
		}

		[CategoryAttribute("Password"),
		DescriptionAttribute("Determines whether new/edited passwords are readable as they are typed")]
		public bool ShowPasswordInEdit
		{
			get
			{
				return this.showPasswordInEdit;
			}
			set
			{
				// Read only by Edit when it sets the box's PasswordChar, so no repaint is
				// requested.
				this.showPasswordInEdit = value;
			}
		}

		[CategoryAttribute("Password"),
		DescriptionAttribute("Determines whether the masked text is selected when the cell is entered")]
		public bool AutoSelect
		{
			get
			{
				return this.bolAutoSelect;
			}
			set
			{
				this.bolAutoSelect = value;
			}
		}

		[CategoryAttribute("Password"),
		DescriptionAttribute("Determines the number of characters to show in the mask, use 0 to have the number of mask characters match the number of characters in the password")]
		public int MaskLength
		{
			get
			{
				return this.length;
			}
			set
			{
				// Example: with value "secret", 0 draws "******" and 4 draws "****" whatever the
				// value's length.
				this.length = value;
				this.OnAppearanceChanged();

			}
		}

		[CategoryAttribute("Password"),
		DescriptionAttribute("Specifies the maximum number of characters that can be entered into the textbox")]
		public int MaxLength
		{
			get
			{
				return this.txtChild.MaxLength;
			}
			set
			{
				// Passed straight to the hosted text box; the grid never checks it.
				this.txtChild.MaxLength = value;
			}
		}

		[CategoryAttribute("Cell"),
		DescriptionAttribute("Shows a small margin round the control when true, when false the control fills the entire cell")]
		public bool ShowCellMargins
		{
			get
			{
				return this.bolShowBorderingMargins;
			}
			set
			{
				this.bolShowBorderingMargins  = value;
				this.OnAppearanceChanged();
			}
		}

		[CategoryAttribute("Cell"),
		DescriptionAttribute("Determines whether to fill the entire cell with the selected BackColor color")]
		public bool FillCellWithBackColor
		{
			get
			{
				return this.fillCellWithBackColor;
			}
			set
			{
				this.fillCellWithBackColor = value;
				OnAppearanceChanged();
			}
		}

		#endregion

		#region Private Event Implementation
		private void txtChild_VisibleChanged(object sender, System.EventArgs e) 
		{
			Control c = (Control)sender;
		}

		private void OnDataGridScroll(object sender, System.EventArgs e)
		{
			// turn off visibility when about to scroll.
			this.txtChild.Visible= false; 
			// The text box is hidden first so it is not left drawn at its old place while the rows
			// move.
			SmoothScroller.StartScrolling();
		}

		private void txtChild_TextChanged(object sender, EventArgs e)
		{
			// Edit sets editting only after it has filled the box, so its own Text assignments
			// don't count as a user edit; only the first real change notifies the grid.
			if (this.editting && ! this.editted)
			{
				this.editted = true;
				this.ColumnStartedEditing(this.txtChild);
				this.txtChild.Focus();
			}
		}
		#endregion

		#region Override Inherited

		/// <summary>
		/// Returns the displayed text, not the raw value. This is NullText for DBNull when
		/// ShowNulls is true, otherwise a mask; a DBNull with ShowNulls false and MaskLength 0
		/// gives an empty string. Code that needs the stored value calls base.GetColumnValueAtRow.
		/// </summary>
		protected override object GetColumnValueAtRow (CurrencyManager source, int rowNum)
		{
			bool returnExists = true;
			object value = base.GetColumnValueAtRow (source, rowNum);
			
			if (value is DBNull && this.bolShowNulls == returnExists)
			{
				value = this.NullText;
				return value.ToString();
			}
			else 
			{
				if (this.length == 0)
				{
					return new string(charPasswordChar, value.ToString().Length);
				}
				else 
				{
					return new string(charPasswordChar, length);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void ConcedeFocus ()
		{
			// If nothing was edited lose the control
			if (! this.editted)
			{
				// When the box was edited, the state is kept so the grid's following Commit can
				// still write the text.
				this.editting = false;
				this.txtChild.Bounds = new Rectangle(0, 0, 0, 0);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void Abort(int rowNum)
		{
			// Discards the typed text: the box is shrunk to nothing and both flags are cleared, so
			// the next Edit starts again.
			this.txtChild.Bounds = new Rectangle(0, 0, 0, 0);
			this.editting = false;
			this.editted = false;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override bool Commit(System.Windows.Forms.CurrencyManager source, int rowNum)
		{
			// The box is shrunk first on every path, so it disappears whether or not anything is
			// written.
			this.txtChild.Bounds = new Rectangle(0, 0, 0, 0);
			if (! this.editted) 
			{
				this.editting = false;
				return true;
			}

			object currentValue = null;
			bool doOperation = true;
			CommitFailedEventArgs cancelEventArgs = null;
			BeforeCommitEventArgs beforeCommitArgs = null;

			// After an edit the box holds the typed text; on a retry the value from the
			// CommitFailed handler replaces it.
			currentValue = txtChild.Text;
			// Loops only while a CommitFailed handler sets Retry; a success or a cancelled
			// BeforeCommit ends the loop after one pass.
			while (doOperation)
			{
				try 
				{
					// Check to see if we are retrying.
					// If so, get the new value
					if (cancelEventArgs != null) 
					{
						currentValue = cancelEventArgs.ProposedValue;
					}

					// Check for NullText substitution
					if (this.NullText.Equals(currentValue))
					{
						currentValue = System.Convert.DBNull;
					}

					object row = source.Current;
					// The old value is read from the base so events receive the stored value
					// rather than the mask.
					object oldValue = base.GetColumnValueAtRow (source, rowNum);
							
					// Raise the beforeCommit event
					beforeCommitArgs = new BeforeCommitEventArgs(row,oldValue, currentValue, rowNum);
					OnBeforeCommit(this, beforeCommitArgs);

					// Abort if the event was cancelled
					if (!beforeCommitArgs.Cancel)
					{
						// Set the value
						SetColumnValueAtRow (source, rowNum, beforeCommitArgs.ProposedValue);
						// Raise the afterCommit event
						OnAfterCommit(this, row, oldValue , rowNum);
					}

					doOperation = false;
				}
				catch (Exception ex) 
				{
					object row = source.Current;
					object oldValue = base.GetColumnValueAtRow (source, rowNum);
					// The failure args carry the proposed value from the last BeforeCommit args,
					// so a handler can change it before asking for a retry.
					cancelEventArgs = new CommitFailedEventArgs (row, oldValue, beforeCommitArgs.ProposedValue, ex, rowNum);
					OnCommitFailed(this, cancelEventArgs);
					// Check to see whether we should retry this operation.
					doOperation = cancelEventArgs.Retry;
					// Check to see whether we should revert the change
					if (! cancelEventArgs.Retry) 
					{
						// Reset value
						this.txtChild.Text = this.forceValue;
						this.editting = false;
						this.editted = false;
						// Returns true even after reverting, so the grid does not keep the cell in
						// edit mode.
						return true;
					}
				}
			}
			this.editting = false;
			this.editted = false;

			// Every path returns true; failures are reported only through CommitFailed.
			return true;
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void Edit (System.Windows.Forms.CurrencyManager source, 
			int rowNum, 
			System.Drawing.Rectangle bounds, 
			bool readOnly, 
			string instantText, 
			bool cellIsVisible)
		{ 
			// Compared against bolShowNulls below, so the NullText branch is taken only when
			// ShowNulls is true.
			bool returnExists = true;
			if (readOnly || this.ReadOnly)
			{
				return;
			}

			//This code checks to determine if an error message needs
			//to be displayed on the current row in the grid.
			//Reallocates the bounds of the cell so the editbox doesn't draw
			//over the error icon, which is still shown no-matter-what in the
			//first column.
			if (source.Current is DataRowView)
			{
				DataRowView drv = (DataRowView) source.Current;
				DataRow dr = drv.Row;
				// A read-only DataColumn blocks editing even when the grid and the column style
				// allow it.
				if (dr.Table.Columns[this.MappingName].ReadOnly) 
				{
					return;
				}

				if (dr.HasErrors)
				{
					DataColumn[] cols = dr.GetColumnsInError();
					foreach (DataColumn col in cols)
					{
						if (col.ColumnName.ToUpper() == this.MappingName.ToUpper())
						{
							// In left-to-right layout the box moves right 15 pixels and narrows by
							// 15 so the error icon stays visible; right-to-left only narrows it.
							if (this.txtChild.RightToLeft == RightToLeft.No)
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

			if (!this.editting) 
			{
				Color foreColor;
				Color backColor;
				if (this.usingTableStyleColors) 
				{
					foreColor = this.DataGridTableStyle.ForeColor;
					// Odd row numbers take AlternatingBackColor; for example row 3 uses it and row
					// 4 uses BackColor.
					if (rowNum % 2 != 0) 
					{
						backColor = this.DataGridTableStyle.AlternatingBackColor;
					}
					else 
					{
						backColor = this.DataGridTableStyle.BackColor;
					}
				}
				else 
				{
					backColor = this.backColorActiveTableStyle;
					foreColor = this.foreColorActiveTableStyle;
				}

				// Raise the CellEdit Event
				object row = source.Current;
				// Handlers receive the masked display text from the override, not the stored
				// value.
				object columnValue = this.GetColumnValueAtRow (source, rowNum);
				CellEditEventArgs cellEditArgs = new CellEditEventArgs(row, columnValue, rowNum, false, foreColor, backColor);
				this.OnCellEdit(this, cellEditArgs);
				
				// If we are readOnly, don't begin the edit process
				if (cellEditArgs.ReadOnly) 
				{
					if (cellIsVisible)
					{
						// A handler that marks the cell read-only leaves the box visible but
						// zero-sized and focused, and editing is not started.
						this.txtChild.Bounds = new Rectangle(0, 0, 0, 0);
						this.txtChild.Visible = true;
					}
					this.txtChild.Focus();
					return;
				}
				else 
				{
					// Handler-supplied colours are applied only when editing goes ahead.
					this.txtChild.ForeColor = cellEditArgs.ControlForeColor;
					this.txtChild.BackColor = cellEditArgs.ControlBackColor;
				}
			}

			// If we are not already editing
			if (!this.editting)
			{

				// If we are on the visible row, just make the control visible
				if (cellIsVisible) 
				{
					Rectangle adjustedBounds = bounds;

					// Change 1.6: Allow a small margin around the edited cell element.
					if (this.bolShowBorderingMargins) 
					{
						// Example: cell bounds (100, 20, 80, 18) with the default margins become
						// (102, 21, 76, 16).
						adjustedBounds.X += lefthMargin; 
						adjustedBounds.Y += topMargin;
						adjustedBounds.Height -= this.topMargin * 2;
						adjustedBounds.Width  -= this.lefthMargin * 2;
					}
					
					this.txtChild.Bounds = adjustedBounds;
					this.txtChild.Visible = true;
					// The box is cleared before the mask is written; editting is still false here,
					// so these changes don't mark the cell as edited.
					this.txtChild.Text = "";
					Debug.WriteLine ("Control bounds = " + this.txtChild.Bounds.ToString());
				
					// Show values
					object columnValue = base.GetColumnValueAtRow (source, rowNum);
					if (columnValue is DBNull && this.bolShowNulls == returnExists)
					{
						columnValue = this.NullText;
						this.txtChild.Text = columnValue.ToString();
					}
					else 
					{
						if (this.length == 0)
						{
							this.txtChild.Text = new string(charPasswordChar, columnValue.ToString().Length);
						}
						else 
						{
							this.txtChild.Text = new string(charPasswordChar, length);
						}
					}
					if (!this.showPasswordInEdit)
					{
						this.txtChild.PasswordChar = this.charPasswordChar;
					} 
					else 
					{
						// A zero PasswordChar makes the WinForms text box show the characters as
						// typed.
						this.txtChild.PasswordChar = Convert.ToChar(0);
					}
					
					
					// Select
					if (this.bolAutoSelect) 
					{
						this.txtChild.SelectAll();
					}

					// Remembered as the text to restore if a commit fails and is not retried.
					this.forceValue = this.txtChild.Text;
					// Set only after all Text assignments above, so TextChanged ignores them.
					this.editting = true;
					this.txtChild.Focus();
				}
				else 
				{
					// For a cell that is not visible the box is hidden and no editing state is
					// set.
					this.txtChild.Visible = false;
				}
			}

		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override int GetMinimumHeight ()
		{
			// Text box height plus one top margin; with ShowCellMargins the box is also inset by
			// topMargin at the bottom, so it can exceed the row.
			return this.txtChild.Height + this.topMargin;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override int GetPreferredHeight (Graphics g, object value)
		{
			return this.txtChild.Height + this.topMargin;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override Size GetPreferredSize (Graphics g, object value)
		{
			try
			{
				string str;
				if (this.length == 0)
				{
					// With MaskLength 0 the value's own string is measured; it has the same length
					// as the mask Paint draws.
					str = value.ToString();
				}
				else 
				{
					str = new string(charPasswordChar, length);
				}

				Size size = Size.Ceiling(g.MeasureString(str, this.DataGridTableStyle.DataGrid.Font));
				
				// Determine the width and height
				size.Width += ((this.lefthMargin) * 2) + (this.DataGridTableStyle.GridLineStyle == DataGridLineStyle.Solid? 1:0);
				size.Height += this.topMargin * 2;
				
				return size;
			}
			catch 
			{
				// Falls back to a fixed 30-pixel width if measuring fails, for example when the
				// column is not yet attached to a grid with a font.
				return new Size(30, this.GetMinimumHeight());
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void SetDataGridInColumn (DataGrid value)
		{
			if (value != null)
			{
				// Called whenever a non-null grid is assigned; a null grid changes nothing here.
				this.txtChild.SetDataGrid (value);

				if (! this.DesignMode)
				{
					if (this.DataGridTableStyle != null)
					{
						// Make sure the control does not react to designer
						this.DataGridTableStyle.ReadOnlyChanged +=new EventHandler(delegate_Event);
					}
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void Paint (Graphics g, Rectangle bounds, CurrencyManager source, int rowNum)
		{
			// The short overloads chain down: this one draws left-aligned, and the next one builds
			// brushes from the column's own BackColor and ForeColor.
			this.Paint (g, bounds, source, rowNum, false);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void Paint (Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, bool alignToRight)
		{
			Brush backBrush = new SolidBrush(this.BackColor);
			Brush foreBrush = new SolidBrush(this.ForeColor);
			this.Paint (g, bounds, source, rowNum, backBrush, foreBrush, alignToRight);
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void Paint (Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
		{
			bool returnExists = true;
			// The two-brush overload assumes SolidBrush instances so it can read their colours.
			Color cellBackColor = ((SolidBrush)backBrush).Color;
			Color cellForeColor = ((SolidBrush)foreBrush).Color;
			Color controlBackColor = ((SolidBrush)backBrush).Color;
			// The cell counts as selected only when both brush colours equal the table style's
			// selection colours.
			bool wasSelected = (controlBackColor == this.DataGridTableStyle.SelectionBackColor &&
				cellForeColor == this.DataGridTableStyle.SelectionForeColor);

			Point cursor = new Point(bounds.X, bounds.Y);
			// The grid is hit-tested at the cell's top-left corner to see whether this paint is
			// for the parent-rows area.
			DataGrid.HitTestInfo hitInfo = this.DataGridTableStyle.DataGrid.HitTest(cursor);
			bool isParentRow = hitInfo.Type == DataGrid.HitTestType.ParentRows;

			bool adjustBoundsToRTL = true;
			if (!this._visibleInParentRow) 
			{
				if (isParentRow) 
				{
					// Only VisibleInParentRow false in a parent row clears this flag; then no
					// edit-box frame is drawn there even with AlwaysVisible.
					adjustBoundsToRTL = false;
				}
			}

			bool isReadOnly = false;
			if (this.disabledWhenReadOnly) 
			{
				// Read-only is checked from the widest scope inward: table style, column style,
				// grid, and then the DataColumn of the current row.
				isReadOnly = this.DataGridTableStyle.ReadOnly || this.ReadOnly || this.DataGridTableStyle.DataGrid.ReadOnly;
				if (!isReadOnly)
				{
					if (source.Current is DataRowView)
					{
						DataRowView drv = (DataRowView) source.Current;
						DataRow dr = drv.Row;
						isReadOnly = dr.Table.Columns[this.MappingName].ReadOnly;
					}
				}
			}
			
			//This code checks to determine if an error message is 
			//required on the current row.
			//Reallocates the bounds of the cell so the drawn text doesn't
			//overdraw the error icon
			if (! alignToRight && (source.Current is DataRowView))
			{
				DataRowView drv = (DataRowView) source.List[rowNum];
				DataRow dr = drv.Row;
				if (dr.HasErrors)
				{
					DataColumn[] cols = dr.GetColumnsInError();
					foreach (DataColumn col in cols)
					{
						if (col.ColumnName.ToUpper() == this.MappingName.ToUpper())
						{
							// Only the width shrinks, so the text stops 15 pixels short of the
							// icon; right-aligned cells are not adjusted.
							bounds.Width -= 15;
						}
					}
				}										
			}

			// Get Text
			string text;

			text = this.txtChild.Text;

			object columnValue = base.GetColumnValueAtRow (source, rowNum);
			// The drawn text is derived from the stored value in every branch: NullText for DBNull
			// when ShowNulls is true, otherwise the mask.
			if (columnValue is DBNull && this.bolShowNulls == returnExists)
			{
				columnValue = this.NullText;
				text = columnValue.ToString();
			}
			else 
			{
				if (this.length == 0)
				{
					text = new string(charPasswordChar, columnValue.ToString().Length);
				}
				else 
				{
					text = new string(charPasswordChar, length);
				}
			}
			
			Rectangle adjustedBounds = bounds;
			if (this.bolShowBorderingMargins)
			{
				adjustedBounds.X += lefthMargin;
				adjustedBounds.Y += topMargin;
				adjustedBounds.Width -= this.lefthMargin * 2;
			}
			// The drawing height follows the text box rather than the cell, so bordered and
			// unbordered cells line up with the edit control.
			adjustedBounds.Height = this.txtChild.Height;

			// Calculate the adjustedbounds and the clipbounds for drawing
			Rectangle clipBounds = bounds;

			// Adjust Bounds to account for RTL if required
			int rowHeaderWidth = this.DataGridTableStyle.RowHeaderWidth;
			if (this.DataGridTableStyle.RowHeadersVisible)
			{
				if (alignToRight)
				{
					// Right-to-left: the clip is cut so it ends 2 pixels before grid width minus
					// row header width.
					if (clipBounds.X + clipBounds.Width > (this.DataGridTableStyle.DataGrid.Width - rowHeaderWidth))
					{
						clipBounds.Width = this.DataGridTableStyle.DataGrid.Width - rowHeaderWidth - clipBounds.X - 2;
					}
				}
				else 
				{
					if (clipBounds.X < rowHeaderWidth)
					{
						// Left-to-right: a cell that starts under the row header is clipped to
						// begin 2 pixels past it; for example header width 35 and cell X 20 give
						// clip X 37.
						clipBounds.X = rowHeaderWidth + 2;
					}
				}
			}
			g.SetClip(clipBounds);

			// Paint 
			g.FillRectangle(backBrush, bounds);
		
			// Selected cells and parent rows keep the colours the grid passed in; other cells use
			// table-style colours by row parity or the column's own colours.
			if (!isParentRow && !wasSelected) 
			{
				if (this.usingTableStyleColors) 
				{
					cellForeColor = this.DataGridTableStyle.ForeColor;
					if (rowNum % 2 != 0) 
					{
						controlBackColor = this.DataGridTableStyle.AlternatingBackColor;
					}
					else 
					{
						controlBackColor = this.DataGridTableStyle.BackColor;
					}
				}
				else 
				{
					controlBackColor = this.backColor;
					cellForeColor = this.foreColor;
					if (this.fillCellWithBackColor)
					{
						cellBackColor = controlBackColor;
					}
				}
			}

			// Raise the cell paint event
			object row = source.List[rowNum];
			columnValue = base.GetColumnValueAtRow (source, rowNum);
			CellPaintEventArgs cellPaintArgs = new CellPaintEventArgs(row, columnValue, rowNum, cellBackColor, cellForeColor, controlBackColor, wasSelected, isParentRow);
			this.OnCellPaint(this, cellPaintArgs);

			// Brushes are rebuilt from the CellPaint args, so handler changes to the colours take
			// effect in the drawing below.
			backBrush = new SolidBrush(cellPaintArgs.ControlBackColor);
			foreBrush = new SolidBrush(cellPaintArgs.ControlForeColor);

			Brush fillCellBrush = new SolidBrush(cellPaintArgs.CellBackColor);
			
			// This fill covers the first fill with the cell colour, which is the handler's or,
			// with FillCellWithBackColor, the control colour.
			g.FillRectangle(fillCellBrush, bounds);
			
			StringFormat format = StringFormatter.CreateStringFormat (alignToRight, ContentAlignment.TopLeft, false);
			Rectangle textRect = adjustedBounds;
			textRect.X += 1;
			textRect.Y += 3;
			textRect.Width -= 2;
			// The text area is inset 1 pixel horizontally and 3 vertically; the unbordered
			// branches below replace it with the margin bounds moved 2 pixels left.
			textRect.Height -= 6;

			// Adjust rectangle
			if (this.bolAlwaysVisible && (adjustBoundsToRTL != false))
			{
				if (this.bolShowBorder)
				{
					S2.ThemePainter.DrawEditBox(g, adjustedBounds, isReadOnly, backBrush);
				}
				else 
				{
					textRect = adjustedBounds;
					textRect.X -= 2;
				}
			}
			else 
			{
				if (!this.bolShowBorder)
				{
					textRect = adjustedBounds;
					textRect.X -= 2;
				}
			}
			S2.ThemePainter.DrawString(g, text, this.DataGridTableStyle.DataGrid.Font, foreBrush, textRect, format, isReadOnly);

			// The clip set above is cleared so the grid's later drawing is not restricted to this
			// cell.
			g.ResetClip();
		}

		#endregion

		private void delegate_Event(Object sender, EventArgs e)
		{
			// Shared handler for property-change events from the base class and the table style.
			this.OnAppearanceChanged();
		}

		private void OnAppearanceChanged()
		{
			// In design mode, and before the column is attached to a grid, nothing is invalidated
			// and the box is left alone.
			if (! this.DesignMode)
			{
				if (this.DataGridTableStyle != null && this.DataGridTableStyle.DataGrid != null)
				{
					this.DataGridTableStyle.DataGrid.Invalidate();
					// The box is hidden so it does not sit over stale bounds; the next Edit places
					// it again.
					this.txtChild.Visible = false;
				}
			}
		}

		#region Public Event Implementation
		
		/// <summary>
		/// This event is fired before the cell value is committed to the source. This event can optionally
		/// be canceled. Access to the originals row and position are given for reference
		/// </summary>
		public event BeforeCommitEventHandler BeforeCommit;

		private void OnBeforeCommit(object source, BeforeCommitEventArgs e)
		{
			// Check for nulls before sending
			if (BeforeCommit != null)
			{
				// Passes the same args object back to Commit, which reads Cancel and ProposedValue
				// from it afterwards.
				BeforeCommit(this, e);
			}
		}
		
		/// <summary>
		/// This event fires when the value has been committed. Accesss to the original
		/// row, old value and position are available for holders of the event
		/// </summary>
		public event AfterCommitEventHandler AfterCommit;

		private void OnAfterCommit(object source, object currentRow,  object previousValue, int position)
		{
			// The args are built before the null check, so they are created even when no handler
			// is attached.
			AfterCommitEventArgs e = new AfterCommitEventArgs(currentRow,  previousValue, position);
			if (AfterCommit != null)
			{
				AfterCommit(this, e);
			}
		}

		/// <summary>
		/// This event is fired when the column style is unable to save the changes to the data provider.
		/// This event is extremely useful for dealing with any necessary exception handling situations, and
		/// can be useful for retrying and recovery mechanisms for when a commit fails. Holders of this
		/// events have the option of retrying the commit to the data source, or overriding the value
		/// we are trying to commit
		/// </summary>
		public event CommitFailedEventHandler CommitFailed;

		private void OnCommitFailed(object source, CommitFailedEventArgs e)
		{
			if (CommitFailed != null)
			{
				// Handlers may set Retry and change ProposedValue; Commit reads both after this
				// returns.
				CommitFailed(this, e);
			}
		}
		/// <summary>
		/// Raised after the default paint is complete
		/// </summary>
		public event CellPaintEventHandler CellPaint;

		private void OnCellPaint(object source, CellPaintEventArgs e)
		{
			if (CellPaint != null)
			{
				CellPaint(this, e);
			}
		}

		/// <summary>
		/// This event is fired just before we draw the editting control into its place.
		/// This event allows users to directly set the controls fore and back colors, as well as readonly or
		/// disable the column from being editted, or used for an edit control.
		/// </summary>
		public event CellEditEventHandler CellEdit;

		private void OnCellEdit(object source, CellEditEventArgs e)
		{
			if (CellEdit != null)
			{
				CellEdit(this, e);
			}
		}

		#endregion
	}
}
