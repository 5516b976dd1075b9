/*
 * A DataGrid column style that draws each cell's text itself and keeps one hidden label control
 * that it lays over the cell being edited. A left mouse release or the space bar on that label
 * raises LabelClicked for the edited row. Edit chooses colors, lets CellEdit handlers change them
 * or mark the cell read-only, then shows and focuses the label. Commit, Abort and ConcedeFocus
 * collapse it to an empty rectangle. Paint takes text from the data or from Text, resolves colors,
 * lets CellPaint handlers adjust them, and draws on the label's surface for the editing row.
 * Property setters call Invalidate, which hides the label, repaints the grid and clears
 * EditingControlRow.
 */
namespace Tortevio.ColumnStyles
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Data;
	using System.Windows.Forms;
	using S2;

	/// <summary>
	/// Carries the row, the row index and the current list item to LabelClicked handlers. For
	/// sources that are not DataRowView, Row arrives as null.
	/// </summary>
	public class LabelClickedEventArgs : EventArgs {
		DataRow	row;
		int		rowID;
		object	customObject;

		public LabelClickedEventArgs(DataRow row, int rowID, object customObject) {
			this.row = row;
			this.rowID = rowID;
			this.customObject = customObject;
		}
		public DataRow Row {
			get { return row; }
		}
		public int RowID {
			get { return rowID; }
		}
		public object CustomObject {
			get { return customObject; }
		}
	}

	/// <summary>
	/// This column displays Label controls in each cell in the DataGrid and allows multi-
	/// behavior buttons in a DataGrid
	///
	/// The properties affect the Label control
	///
	/// </summary>
	public class LabelColumn : DataGridColumnStyle
	{
		public delegate void LabelClickedEventHandler(object source, LabelClickedEventArgs e);
		public delegate void CellPaintEventHandler(object source, CellPaintEventArgs e);
		public delegate void CellEditEventHandler(object source, CellEditEventArgs e);

		// Events so that the user can respond to the button being clicked
		public event LabelClickedEventHandler LabelClicked;
		public event CellPaintEventHandler CellPaint;
		public event CellEditEventHandler CellEdit;

		/// <summary>
		/// The argument object is built even when no handler is attached. The row and object come
		/// from the last Edit call.
		/// </summary>
		void OnLabelClicked(DataRow row, int rowID, object customObject) {
			LabelClickedEventArgs e = new LabelClickedEventArgs(row, rowID, customObject);	
			if (LabelClicked!=null) LabelClicked(this, e);
		}
        void OnCellPaint(object source, CellPaintEventArgs e) {
			if (CellPaint!=null) CellPaint(this, e);
		}
        void OnCellEdit(object source, CellEditEventArgs e) {
			if (CellEdit!=null) CellEdit(this, e);
		}


		// Label control
		private ALVIRIOLabel label;

		// Cache the TableStyle colors so that changing back to 'TableColor'
		// mode from 'UserColored' mode restores the old values
		private Color tableStyleBackColor;
		private Color tableStyleForeColor;

        // Local Variables  used for painting

        // Used to control the cells appearance when the cell has the focus
        private Color controlBackColor;
        private Color controlForeColor;
		/// <summary>
		/// Set by Edit from the current DataRowView, or set to null when the current item is
		/// something else.
		/// </summary>
		private DataRow currentRow;

		private bool	usingTableStyleColors	= true;
		private bool	usingDataForText		= true;
		private string	text					= String.Empty;
		/// <summary>
		/// -1 means no row owns the label. Paint compares this with rowNum to decide whether to
		/// draw onto the label.
		/// </summary>
		private int		EditingControlRow		= -1;
		private bool	IsEditing				= false;
		/// <summary>
		/// Set once a click or space bar press has raised LabelClicked, so repeats in the same edit
		/// are ignored and ConcedeFocus keeps the edit open. Commit and Abort clear it.
		/// </summary>
		private bool	clickedInEdit				    = false;
		/// <summary>
		/// Passed to StringFormatter.Formatted for every non-null data value when UsingDataForText
		/// is true.
		/// </summary>
		private string	format					= "F2";
		private bool	respectReadOnly			= true;
		private bool	disabledWhenReadOnly	= true;
		private int		xInset					= 2; // inset from left margin
		private int		yInset					= 1; // inset from top margin
		private	bool smoothScrolling			= true;
		ContentAlignment			textAlign		= ContentAlignment.MiddleCenter;
		/// <summary>
		/// Holds source.Current only when that item is not a DataRowView. It is handed to
		/// LabelClicked handlers.
		/// </summary>
		private object customObject;
		private bool wordWrap						= true;
		private StringTrimming stringTrimming		= StringTrimming.None;

		/// <summary>
		/// Licenser.Enforce runs first, so it can show a dialog or throw before the label exists.
		/// The label starts hidden with window colors, and both the table-style and active color
		/// caches start from those colors. Column-level changes to read-only state, null text, font
		/// and mapping name all route to Invalidate.
		/// </summary>
		public LabelColumn()
		{
			Licenser.Enforce(this);
            this.label = new ALVIRIOLabel();
            this.label.BorderStyle = BorderStyle.None;
            this.label.BackColor = System.Drawing.Color.FromKnownColor(KnownColor.Window);             
            this.label.ForeColor = System.Drawing.Color.FromKnownColor(KnownColor.WindowText);
            this.label.Visible = false;
			this.label.TabStop = true;
            this.tableStyleBackColor = this.label.BackColor;
            this.tableStyleForeColor = this.label.ForeColor;
            this.controlBackColor = this.label.BackColor;
            this.controlForeColor = this.label.ForeColor;             
			this.label.MouseUp += new MouseEventHandler(this.LabelMouseUp);
			this.label.VisibleChanged += new EventHandler(this.LabelVisibleChanged);
			this.label.Paint += new PaintEventHandler(this.LabelPaint);
			this.label.SpaceBarPressed += new ALVIRIOLabel.SpaceBarPressedEventHandler(this.OnSpaceBarPressed);
			this.ReadOnlyChanged +=new EventHandler(Invalidate);
			this.NullTextChanged +=new EventHandler(Invalidate);
			this.FontChanged += new EventHandler(Invalidate);
			this.MappingNameChanged += new EventHandler(Invalidate);
		}

		[Category("Label"),
		Description("Gets or sets the shortcut menu associated with the Label control")]
		public ContextMenu ContextMenu {
			get {return label.ContextMenu;}
			set {label.ContextMenu = value;}
		}
		
		[Description("Specifies how to trim characters from a string that does not completely fit into a layout shape."),
		Category("Label")]
		public StringTrimming StringTrimming {
			get {
				return stringTrimming;
			}
			set {
				stringTrimming = value;
				Invalidate();
			}
		}

		[Category("Label"),
		Description("Gets or Sets a value that determines whether or not the text in the cell wraps to fit the cell or remains as a single line of text possibly being shown truncated")]
		public bool WordWrap {
			get {
				return wordWrap;
			}
			set {
				wordWrap = value;
				Invalidate();
			}
		}

		[Description("Determines whether or not the cell respects the settings of readonly in the DataGrid,TableStyle,ColumnStyle or DataColumn"),
		Category("Label")]
		public bool RespectReadOnly {
			get {
				return respectReadOnly;
			}
			set {
				respectReadOnly = value;
				Invalidate();
			}
		}

		
		[Description("Gets or Sets the format for the cell contents"),
		Category("Label")]
		public string Format {
			get {
				return format;
			}
			set {
				format = value;
				Invalidate();
			}
		}

		[Description("Gets or Sets the alignment of the text in the cell"),
		Category("Label")]
		public ContentAlignment TextAlign {
			get {
				return textAlign;
			}
			set {
				textAlign = value;
				Invalidate();
			}
		}
		
		[Category("Label"), 
		Description("Determines whether the text shown in the cell is from the underlying data or from the Text property")]
		public bool UsingDataForText {
			get {
				return usingDataForText;
			}
			set {
				usingDataForText = value;
				Invalidate();
			}
		}

		[Category("Label"), 
		Description("Gets or Sets the value shown in every cell (see UsingDataForText also)")]
		public string Text {
			get {
				return text;
			} 
			set {
				text = value;
				Invalidate();
			}
		} 

		[Description("Determines whether or not the text is shown disabled when the column is readonly"),
		Category("Label")]
		public bool DisabledWhenReadOnly {
			get {
				return disabledWhenReadOnly;
			}
			set {
				disabledWhenReadOnly = value;
				Invalidate();
			}
		}

		[Description("Determines whether or not the scrolling follows standard DataGrid scrolling (false) or smoothes out the scrolling (true default)"),
		Category("Cell")]
		public bool SmoothScrolling {
			get {
				return smoothScrolling;
			}
			set {
				smoothScrolling = value;
			}
		}

		/// <summary>
		/// Reads and writes the cached table-style back color. Paint uses this only in user-colored
		/// mode, and only for rows that are neither selected nor being edited.
		/// </summary>
		[Description("The background color used to display the face of the control"),
		Category("Label")]
		public System.Drawing.Color BackColor{
			get{
				return tableStyleBackColor;
			}
			set {
				tableStyleBackColor = value;
				Invalidate();
			}
		}

		[Category("Label"), 
		Description("The foreground color used to display text on the control")]
		public System.Drawing.Color ForeColor {
			get {
				return tableStyleForeColor;
			}
			set {
				tableStyleForeColor = value;
				Invalidate();
			}
		} 
		
		[Description("The background color when the control has the focus"),
		Category("Label")]
		public System.Drawing.Color ActiveBackColor{
			get{
				return controlBackColor;
			}
			set {
				controlBackColor = value;
				Invalidate();
			}
		}

		[Description("The foreground color when the control has the focus"),
		Category("Label")]
		public System.Drawing.Color ActiveForeColor {
			get {
				return controlForeColor;
			}
			set {
				controlForeColor = value;
				Invalidate();
			}
		} 

		[Category("Label"), 
		Description("Determines whether the colors in the cell are the TableStyle Colors or the user settable Colors")]
		public bool UsingTableStyleColors {
			get {
				return usingTableStyleColors;
			}
			set {
				usingTableStyleColors = value;
				Invalidate();
			}
		} 


		void GotFocus(object sender, EventArgs e) {
			base.Invalidate();
		}

		/// <summary>
		/// Calls the base column Invalidate rather than this class's, so repainting the label only
		/// redraws the column. It does not hide the label or reset EditingControlRow.
		/// </summary>
		void LabelPaint(object control, PaintEventArgs e){
			base.Invalidate();
		}
		
		/// <summary>
		/// Same gate as LabelClick. clickedInEdit is set before ColumnStartedEditing and the event,
		/// so a reentrant press cannot fire twice.
		/// </summary>
		void OnSpaceBarPressed(object sender, EventArgs e){
			if ((IsEditing) & (clickedInEdit==false)){
				clickedInEdit = true;
				ColumnStartedEditing(label);
				OnLabelClicked(currentRow, EditingControlRow, customObject);
			}
		}
		/// <summary>
		/// Only a left-button release counts as a click.
		/// </summary>
		void LabelMouseUp(object control, MouseEventArgs e){
			if (e.Button == MouseButtons.Left) LabelClick(control, new EventArgs());
		}
		void LabelClick(object control, EventArgs e){
			if ((IsEditing) & (clickedInEdit==false)){
				clickedInEdit = true;
				ColumnStartedEditing(label);
				OnLabelClicked(currentRow, EditingControlRow, customObject);
			}
		}
		void LabelVisibleChanged(object control, EventArgs e){
			System.Windows.Forms.Control thisControl = (System.Windows.Forms.Control)control;
			if (thisControl.Visible){
			}
		}


		/// <summary>
		/// Hides the label when scrolling so it does not stay at a cell position that has moved.
		/// </summary>
		private void OnDataGridScroll(object sender, EventArgs e){
			label.Visible = false;
			SmoothScroller.StartScrolling();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void ConcedeFocus() {
			if (clickedInEdit == false) {
				IsEditing	= false;
				label.Bounds = Rectangle.Empty;
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void Abort(int rowNum) {
			label.Bounds	= Rectangle.Empty;
			IsEditing		= false;
			clickedInEdit		= false;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override bool Commit(System.Windows.Forms.CurrencyManager source, int rowNum) {
			label.Bounds	= Rectangle.Empty;
			IsEditing		= false;
			clickedInEdit		= false;
			return true;			
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void Edit(System.Windows.Forms.CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible) {
			if (source.Current is DataRowView) {
				DataRowView	currentView	= (DataRowView)source.Current;
				currentRow				= currentView.Row;
			} else {
				customObject = source.Current;
				currentRow   = null;
			}
			
			// When this column is in error on the row, the label is narrowed so it does not cover
			// that strip. For left-to-right layout, X=100 W=80 becomes X=115 W=65; for
			// right-to-left only the width drops, to 65. Column names are compared
			// case-insensitively with MappingName.
			if ((currentRow != null) && currentRow.HasErrors) {
				DataColumn[] errorColumns = currentRow.GetColumnsInError();

				foreach (DataColumn column in errorColumns ) {
					if (column.ColumnName.ToUpper() == this.MappingName.ToUpper())
						if (label.RightToLeft == RightToLeft.No) {
							bounds.X += 15;
							bounds.Width -= 15;
						} else {
							bounds.Width -= 15;
						}
				}
			}

			// With RespectReadOnly off, the grid, column and DataColumn read-only settings are all
			// ignored here.
			if (respectReadOnly) {
				if ((readOnly) || (this.ReadOnly)) return;
				if ((currentRow != null) && (currentRow.Table.Columns[MappingName].ReadOnly)) return;
			}

			if (!IsEditing){
				Color controlBackColor;
				Color controlForeColor;

				// In table-style mode, odd rows take AlternatingBackColor: row 3 gets it, row 4
				// gets BackColor. Otherwise the ActiveBackColor and ActiveForeColor fields are
				// used; the locals shadow those fields.
				if (usingTableStyleColors){
					controlForeColor = this.DataGridTableStyle.ForeColor;
		
					if ((rowNum % 2) != 0)                 
						controlBackColor = this.DataGridTableStyle.AlternatingBackColor;
					else
						controlBackColor = this.DataGridTableStyle.BackColor;		
				}else {
					controlBackColor = this.controlBackColor;
					controlForeColor = this.controlForeColor;
				}
		
				{
					object	customObject	= source.Current;
					object	value			= this.GetColumnValueAtRow(source, rowNum);
					CellEditEventArgs e		= new CellEditEventArgs(
													customObject,
													value,
													rowNum,
													false,
													controlForeColor,
													controlBackColor);
					// Handlers get ReadOnly as false and may set it or replace the colors.
					OnCellEdit(this, e);
					// A read-only cell still takes focus, but through an empty-bounds label.
					// IsEditing stays false, so clicks and the space bar do nothing.
					if (e.ReadOnly){
						if (cellIsVisible) {
							label.Bounds = Rectangle.Empty;
							label.Visible	= true;
						}
						label.Focus();
						return;
					}
					label.ForeColor	= e.ControlForeColor;
					label.BackColor	= e.ControlBackColor;
			
				}


				// The label text is cleared because Paint draws the cell text onto the label's
				// surface itself. When the cell is not visible, the label is hidden and no edit
				// starts.
				if ((!IsEditing) & (cellIsVisible)){
					Rectangle r = bounds;
					label.Bounds = r;         
					label.Visible = true;
					label.Text	= "";
					EditingControlRow = rowNum;
					IsEditing = true;
					label.Focus();
				}else{
					label.Visible = false;
				}

			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override int GetMinimumHeight() {
			return this.FontHeight + yInset + 3;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override int GetPreferredHeight(Graphics g, object value){
			return this.FontHeight + yInset + 3;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override Size GetPreferredSize(Graphics g, object value)
		{
			// Measures with the grid font and rounds up, then adds both horizontal insets, one
			// pixel for solid grid lines, and both vertical insets. A 40.3 by 13.2 measurement
			// becomes 41 by 14, then 46 by 16. Any exception, such as a null value, yields 50 by
			// the minimum height.
			try	{				
				string strVal		= value.ToString ();
				Size sz				= Size.Ceiling(g.MeasureString(strVal, DataGridTableStyle.DataGrid.Font));

				sz.Width  += (2 * xInset) + ((this.DataGridTableStyle.GridLineStyle == DataGridLineStyle.Solid) ? 1 : 0);
				sz.Height += yInset * 2;
				return sz;
			}catch{
				return new Size (50, GetMinimumHeight ());
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void SetDataGridInColumn (DataGrid value)
		{
			// Hands the grid to the label. At run time with a table style, it also repaints on
			// table-style read-only changes and sizes the label to the preferred row height.
			if (value != null) {
				label.SetDataGrid(value);
				if ((!this.DesignMode) && (DataGridTableStyle != null)) {
					DataGridTableStyle.ReadOnlyChanged +=new EventHandler(Invalidate);
					label.Height	= DataGridTableStyle.PreferredRowHeight;
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void Paint(System.Drawing.Graphics g, System.Drawing.Rectangle bounds, System.Windows.Forms.CurrencyManager source, int rowNum)
		{
			// Forwards with alignToRight false.
			Paint(g, bounds, source, rowNum, false);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void Paint(System.Drawing.Graphics g, System.Drawing.Rectangle bounds, System.Windows.Forms.CurrencyManager source, int rowNum, bool alignToRight)
		{
			Brush BackBrush = new SolidBrush(this.BackColor);
			Brush ForeBrush = new SolidBrush(this.ForeColor);
			Paint(g, bounds, source, rowNum, ForeBrush, BackBrush, alignToRight);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void Paint(System.Drawing.Graphics g, System.Drawing.Rectangle bounds, System.Windows.Forms.CurrencyManager source, int rowNum, System.Drawing.Brush backBrush, System.Drawing.Brush foreBrush, bool alignToRight)
		{
			// Both brushes must be SolidBrush or these casts throw. A cell counts as selected when
			// the brush colors match the table style's selection colors.
			Color controlBackColor = ((SolidBrush)backBrush).Color;
			Color controlForeColor = ((SolidBrush)foreBrush).Color;
			Color cellBackColor = ((SolidBrush)backBrush).Color;
			bool selected = ((cellBackColor == this.DataGridTableStyle.SelectionBackColor) && (controlForeColor == this.DataGridTableStyle.SelectionForeColor));
			Point p = new Point(bounds.X, bounds.Y);
			// Hit-tests the cell's top-left corner. onSelectedRow is true only when that point is
			// reported as ParentRows.
			DataGrid.HitTestInfo hit = this.DataGridTableStyle.DataGrid.HitTest(p);
			bool onSelectedRow = (hit.Type == System.Windows.Forms.DataGrid.HitTestType.ParentRows);
			bool readOnly = false;
       
			// readOnly, later passed to DrawString, is true only when both RespectReadOnly and
			// DisabledWhenReadOnly are on and any grid, table-style, column or DataColumn
			// read-only flag is set.
			if ((respectReadOnly) && (disabledWhenReadOnly)) {
				readOnly = (this.DataGridTableStyle.ReadOnly | this.ReadOnly | this.DataGridTableStyle.DataGrid.ReadOnly);
				if (!readOnly)
					if (source.Current is DataRowView) {
						DataRowView currentView = (DataRowView)source.Current;
						DataRow currentRow		= currentView.Row;
						readOnly = currentRow.Table.Columns[this.MappingName].ReadOnly;
					}
			}

			// Mirrors Edit's error-column narrowing for left-aligned cells, looking up row rowNum
			// in the list. Only the width shrinks, by 15 per matching column.
			if (!alignToRight)
				if (source.Current is DataRowView) {
					DataRowView currentView = (DataRowView)source.List[rowNum];
					DataRow currentRow = currentView.Row;
					if (currentRow.HasErrors) {
						DataColumn[] errorColumns = currentRow.GetColumnsInError();
						foreach (DataColumn column in errorColumns ) {
							if (column.ColumnName.ToUpper() == this.MappingName.ToUpper()) {
								bounds.Width -= 15;
							}
						}
					}
				}

			{
				String value;
				Rectangle r = bounds;
				Graphics labelGraphics = null;
				{
					int rowHeaderWidth = DataGridTableStyle.RowHeaderWidth;

					// Keeps text out of the row header. For right-aligned text with grid width
					// 400, header 35, X 300 and W 100, the right edge 400 exceeds 365, so W
					// becomes 400-35-300-2=63. For left-aligned text, X 10 moves to 37 and the
					// width is kept.
					if (DataGridTableStyle.RowHeadersVisible){                 
						if (alignToRight) {
							if ((r.X + r.Width) > (DataGridTableStyle.DataGrid.Width - rowHeaderWidth)) {
								r.Width = DataGridTableStyle.DataGrid.Width - rowHeaderWidth - r.X - 2;
							}
						} else {
							if (r.X < rowHeaderWidth)
								r.X = rowHeaderWidth + 2;
						}
					}
      
					// DBNull shows the column's NullText. Other values are formatted with Format.
					// In fixed-text mode, every row shows Text.
					if (this.usingDataForText) {
						object data = this.GetColumnValueAtRow(source, rowNum);
						if (data is DBNull) {
							value = base.NullText;
						} else {
							value = StringFormatter.Formatted(data, format);
						}
					} else {
						value = this.text;
					}
				}

				// The editing row is drawn onto the label's own surface in label-local
				// coordinates. The label's colors from Edit apply unless the row is selected.
				if (this.IsEditing & (EditingControlRow == rowNum)){
					labelGraphics = label.CreateGraphics();
					g = labelGraphics;
					bounds.X = 0;
					bounds.Y = 0;
					if (!selected) {
						controlBackColor = label.BackColor;
						controlForeColor = label.ForeColor;
					}
					r = bounds;
				}else{
					// In user-colored mode, cells other than the editing row take BackColor and
					// ForeColor unless they are selected or onSelectedRow is true.
					if ((!onSelectedRow) & (!selected) & (!usingTableStyleColors)) {
						controlBackColor = this.tableStyleBackColor;
						controlForeColor = this.tableStyleForeColor;
					}
				}
      
				// Clipping to r keeps the full-bounds fill below from spilling over the row
				// header.
				g.SetClip(r);
				// In table-style mode, this overrides the colors for the editing row too: odd rows
				// take AlternatingBackColor, even rows BackColor.
				if ((!onSelectedRow) & (!selected) & (usingTableStyleColors)) {
					controlForeColor = this.DataGridTableStyle.ForeColor;	
					if ((rowNum % 2) != 0)                 
						controlBackColor = this.DataGridTableStyle.AlternatingBackColor;
					else
						controlBackColor = this.DataGridTableStyle.BackColor;
				}
   		
				cellBackColor = controlBackColor;

				{
					object customObject = source.List[rowNum];
					object value1		= this.GetColumnValueAtRow(source, rowNum);
					CellPaintEventArgs e = new CellPaintEventArgs(
						customObject,
						value1,
						rowNum,
						cellBackColor,
						controlForeColor,
						controlBackColor,
						selected,
						onSelectedRow);
					// Only CellBackColor and ControlForeColor are read back from handlers. The new
					// brushes replace the parameters, so the brushes disposed below are these new
					// ones, not the caller's.
					OnCellPaint(this, e);
					backBrush = new SolidBrush(e.CellBackColor);
					foreBrush = new SolidBrush(e.ControlForeColor);
					g.FillRectangle(backBrush, bounds);
					{
						Rectangle txtbounds = bounds;
						{
							StringFormat strnfmt = StringFormatter.CreateStringFormat(alignToRight, textAlign, wordWrap, stringTrimming);
							{
								// Text is inset one pixel left and two from the top, and is four
								// pixels shorter: a 100 by 20 cell at the origin gives 100 by 16
								// at (1,2). The width is unchanged.
								Rectangle r3 = txtbounds;
								r3.X		+= 1;
								r3.Y		+= 2;
								r3.Height	-= 4;
								S2.ThemePainter.DrawString(
									g, 
									value, 
									DataGridTableStyle.DataGrid.Font, 
									foreBrush, 
									r3, 
									strnfmt, 
									readOnly);
								g.ResetClip();
								backBrush.Dispose();
								foreBrush.Dispose();
								// Graphics created from the label for the editing row must be
								// released here.
								if (labelGraphics != null) labelGraphics.Dispose();
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Hides the base Invalidate. It does nothing in design mode or before a grid is attached.
		/// Resetting EditingControlRow stops Paint from drawing onto the label until Edit places it
		/// again. IsEditing is left as is.
		/// </summary>
		new void Invalidate()
		{
			if (!base.DesignMode) {
				if ((DataGridTableStyle != null) && (DataGridTableStyle.DataGrid != null)) {
					label.Visible = false;
					DataGridTableStyle.DataGrid.Invalidate();
					EditingControlRow = -1;	// necessitates reinstantiate new cell edit control
				}
			}
		}

		/// <summary>
		/// Adapter so property-change events can call Invalidate.
		/// </summary>
		void Invalidate(object sender, EventArgs e){Invalidate();}

	}
}
