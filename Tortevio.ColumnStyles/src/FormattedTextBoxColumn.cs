using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.ComponentModel;

namespace Tortevio.ColumnStyles
{
	/// <summary>
	/// A DataGrid text box column with its own colors and an edit format.
	/// </summary>
	public class FormattedTextBoxColumn : DataGridTextBoxColumn
	{

		#region Declarations
        /// <summary>
        /// Delegate type for performing logic before a cell is painted
        /// </summary>
        public delegate void CellPaintEventHandler(object source, CellPaintEventArgs e);

        /// <summary>
        /// Delegate type for performing logic before a value is edited (or when cell edit begins)
        /// </summary>
        public delegate void CellEditEventHandler(object source, CellEditEventArgs e);

		/// <summary>
		/// The column's own edit TextBox. Colors set on it only show while a cell is being edited.
		/// </summary>
		TextBox cellControl;
		/// <summary>
		/// backColor and foreColor are used when painting idle cells, and the active pair applies
		/// while editing. Both pairs are ignored when UsingTableStyleColors is true.
		/// </summary>
		Color backColor;
		Color foreColor;
		Color activeBackColor;
		Color activeForeColor;

        /// <summary>
        /// Offers the user a place to do some logic before a cell is painted
        /// </summary>
        public event CellPaintEventHandler CellPaint;

        /// <summary>
        /// Offers the user a place to do some logic before a cell is edited
        /// </summary>
        public event CellEditEventHandler CellEdit;
		#endregion

		#region Contructors
		/// <summary>
		/// Default Constructor using a text box
		/// </summary>
		public FormattedTextBoxColumn()
		{
			S1.Licenser.Enforce(this);

			cellControl = this.TextBox;
			// Window and WindowText are system colors, so all four color fields start from the
			// desktop theme.
			cellControl.BackColor = Color.FromKnownColor(KnownColor.Window);
			cellControl.ForeColor = Color.FromKnownColor(KnownColor.WindowText);

			this.backColor = cellControl.BackColor;
			this.foreColor = cellControl.ForeColor;
			this.activeBackColor = cellControl.BackColor;
			this.activeForeColor = cellControl.ForeColor;
		}
		#endregion

		#region TextBox Properties
        /// <summary>
        /// Gets or sets the shortcut menu associated with the textbox
        /// </summary>
        [
        Category("TextBox"),
        Description("Gets or sets the shortcut menu associated with the textbox")
        ]
		public ContextMenu ContextMenu
		{
			get { return cellControl.ContextMenu; }
			set { cellControl.ContextMenu = value; }
		}

        /// <summary>
        /// The background color used to display the face of the control
        /// </summary>
        [
        Category("TextBox"),
        Description("The background color used to display the face of the control")
        ]
		public Color BackColor
		{ 
			get { return backColor; }
			set 
			{ 
				backColor = value;
				Redraw(); 
			}
		}
		
		/// <summary>
		/// The foreground color used to display text on the control
		/// </summary>
        [
        Category("TextBox"),
        Description("The foreground color used to display text on the control")
        ]
        public Color ForeColor
		{ 
			get { return foreColor; }
			set 
			{ 
				foreColor = value;
				Redraw(); 
			}
		}
		
		/// <summary>
		/// The background color when the control has the focus
		/// </summary>
        [
        Category("TextBox"),
        Description("The background color when the control has the focus")
        ]
        public Color ActiveBackColor
		{
			get { return activeBackColor; }
			set 
			{ 
				activeBackColor = value; 
				Redraw(); 
			}
		}
		

		/// <summary>
		/// The foreground color when the control has the focus
		/// </summary>
        [
        Category("TextBox"),
        Description("The foreground color when the control has the focus")
        ]
        public Color ActiveForeColor
		{
			get { return activeForeColor; }
			set 
			{ 
				activeForeColor = value; 
				Redraw(); 
			}
		}


		private bool usingTableStyleColors = false;
		/// <summary>
		/// Determines whether the colors in the cell are the TableStyle Colors or the user settable Colors
		/// </summary>
        [
        Category("TextBox"),
        Description("Determines whether the colors in the cell are the TableStyle Colors or the user settable Colors")
        ]
		public bool UsingTableStyleColors
		{ 
			get { return usingTableStyleColors; } 
			set 
			{ 
				usingTableStyleColors = value;
				Redraw();
			}
		}
		#endregion 

		#region Misc
		/// <summary>
		/// Applied only while editing. "F2" is fixed-point with two decimals, so 3.14159 edits as
		/// 3.14.
		/// </summary>
		string editFormat = "F2";
		/// <summary>
		/// The format for when the box has the edit focus
		/// </summary>
        [
        Category("Misc"),
        Description("The format for when the box has the edit focus")
        ]
		public string EditFormat
		{
			get{return editFormat;}
			set{editFormat = value;}
		}

		/// <summary>
		/// Holds the display Format while Edit temporarily swaps in EditFormat.
		/// </summary>
		string oldFormat = String.Empty;
		#endregion 

		#region Methods for Edit and Paint

		/// <summary>
		/// Allows for pre-editing logic.  In this case, the control's colors are altered using the CellEdit event.
		/// </summary>
		[
		EditorBrowsable(EditorBrowsableState.Never)
		]
		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
		{
			// Read-only cells get no edit box, and CellEdit is not raised for them.
			if (readOnly || this.ReadOnly)
				return;

			if (source.Current is DataRowView)
			{
				DataRowView rowView = (DataRowView)source.Current;
				DataRow rowValue = rowView.Row;

				// Cells whose column is in error lose 15 pixels of width. In left-to-right layout
				// the space comes off the left edge by shifting X; otherwise it comes off the
				// right. Column names are compared case-insensitively.
				if (rowValue.HasErrors)
				{
					DataColumn[] cols = rowValue.GetColumnsInError();
					foreach (DataColumn col in cols)
					{
						if (col.ColumnName.ToUpper() == this.MappingName.ToUpper())
						{
							if (cellControl.RightToLeft == RightToLeft.No)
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

			Color foreColor, backColor;
			if (usingTableStyleColors)
			{
				foreColor = this.DataGridTableStyle.ForeColor;

				// Odd rows use AlternatingBackColor and even rows BackColor. For example, row 3
				// gets the alternating color and row 4 does not.
				if (rowNum % 2 != 0)
					backColor = this.DataGridTableStyle.AlternatingBackColor;
				else
					backColor = this.DataGridTableStyle.BackColor;
			}
			else
			{
				backColor = activeBackColor;
				foreColor = activeForeColor;
			}
			Object rowValue1 = source.Current;
			Object cellValue = GetColumnValueAtRow(source, rowNum);
			// The args start with ReadOnly false. Handlers may change the colors or set ReadOnly.
			CellEditEventArgs eArgs = new CellEditEventArgs(rowValue1, cellValue, rowNum, false, foreColor, backColor);
			OnCellEdit(this, eArgs);

			// A handler can mark the cell read only to prevent it from accepting an edit.
			if (eArgs.ReadOnly)
			{
				// A zero-size visible box takes the focus without showing an edit area.
				if (cellIsVisible)
				{
					cellControl.Bounds = new Rectangle(0, 0, 0, 0);
					cellControl.Visible = true;
				}

				cellControl.Focus();
				return;
			}

			// Colors are applied only after the ReadOnly check, so a refused edit leaves the box
			// colors untouched.
			cellControl.ForeColor = eArgs.ControlForeColor;
			cellControl.BackColor = eArgs.ControlBackColor;

			//show editFormat in edit state
			oldFormat = base.Format;
			// The swap brackets base.Edit, so the value is put into the box with EditFormat while
			// cells keep painting with the display format.
			base.Format = editFormat;

			base.Edit(source, rowNum, bounds, readOnly, instantText, cellIsVisible);

			//reset to users format for non-edit state
			base.Format = oldFormat;
		}

		/// <summary>
		/// Allows for pre-painting logic
		/// </summary>
		[
		EditorBrowsable(EditorBrowsableState.Never)
		]
		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
		{
			// The 15-pixel error narrowing applies only to left-to-right painting. Paint runs for
			// every visible row, so the row comes from source.List[rowNum] and not from Current.
			if (!alignToRight)
			{
				if (source.Current is DataRowView)
				{
					DataRowView rowView = (DataRowView)source.List[rowNum];
					DataRow rowValue = rowView.Row;

					if (rowValue.HasErrors)
					{
						DataColumn[] cols = rowValue.GetColumnsInError();
						foreach (DataColumn col in cols)
						{
							if (col.ColumnName.ToUpper() == this.MappingName.ToUpper())
							{
								bounds.Width -= 15;
							}
						}
					}
				}
			}

			// The brushes are cast to SolidBrush, so the grid must pass solid brushes here.
			Color activeCellBackColor = ((SolidBrush)backBrush).Color;
			Color activeCellForeColor = ((SolidBrush)foreBrush).Color;
			Color activeCellSelectionBackColor = ((SolidBrush)backBrush).Color;
			// A cell counts as selected only when both brush colors match the table style's
			// selection colors. Selected cells keep the grid's colors.
			bool selected = ((activeCellSelectionBackColor == this.DataGridTableStyle.SelectionBackColor) &&
				(activeCellForeColor == this.DataGridTableStyle.SelectionForeColor));

			Point pt = new Point(bounds.X, bounds.Y);
			DataGrid.HitTestInfo info = this.DataGridTableStyle.DataGrid.HitTest(pt);
			// Hit-tests the cell's top-left corner. If it falls in the parent rows area, the
			// custom colors are skipped.
			bool rowHeaderClicked = (info.Type == DataGrid.HitTestType.ParentRows);

			if (!rowHeaderClicked & !selected)
			{
				if (usingTableStyleColors)
				{
					activeCellForeColor = this.DataGridTableStyle.ForeColor;

					if (rowNum % 2 != 0)
						activeCellSelectionBackColor = this.DataGridTableStyle.AlternatingBackColor;
					else
						activeCellSelectionBackColor = this.DataGridTableStyle.BackColor;
				}
				else
				{
					activeCellForeColor = foreColor;
					activeCellSelectionBackColor = backColor;
				}
			}

			// As above, the row is taken by index, not from Current.
			Object rowValue1 = source.List[rowNum];
			Object cellValue = GetColumnValueAtRow(source, rowNum);
			CellPaintEventArgs eArgs = new CellPaintEventArgs(rowValue1, cellValue, rowNum, activeCellBackColor, activeCellForeColor,
				activeCellSelectionBackColor, selected, rowHeaderClicked);

			// Handlers see the computed colors and may replace them before painting.
			OnCellPaint(this, eArgs);

			backBrush = new SolidBrush(eArgs.CellBackColor);
			foreBrush = new SolidBrush(eArgs.ControlForeColor);
			backBrush.Dispose();
			backBrush = new SolidBrush(eArgs.ControlBackColor);
			try
			{
				base.Paint(g, bounds, source, rowNum, backBrush, foreBrush, alignToRight);
			}
			finally
			{
				backBrush.Dispose();
				foreBrush.Dispose();
			}
		}
		#endregion

		#region Raising Events
		/// <summary>
		/// Repaints the whole grid and hides the edit box so new colors show on the next paint.
		/// Does nothing in the designer or before the column belongs to a table style.
		/// </summary>
		private void Redraw()
		{
			if ((!DesignMode) && (this.DataGridTableStyle != null) && (this.DataGridTableStyle.DataGrid != null))
			{
				this.DataGridTableStyle.DataGrid.Invalidate();
				cellControl.Visible = false;
			}
		}

		private void RunTimeEvent(Object sender, EventArgs e)
		{
			Redraw();
		}

		void OnCellPaint(object source, CellPaintEventArgs e)
		{				
			if (CellPaint != null)
				CellPaint(this, e);
		}


		void OnCellEdit(object source, CellEditEventArgs e)
		{
			if (CellEdit != null)
				CellEdit(this, e);
		}
		#endregion
	}
}
