/*
 * Renders a DataGrid column whose cells look like hyperlinks and report clicks. Paint draws each
 * cell's text itself, underlined when AlwaysVisible is set. Edit moves one shared link label
 * control over the current cell and records that cell's row. A left-button release on the label
 * then raises CellClicked with that row. The CellEdit and CellPaint handlers may change the colors
 * before they are used, and CellEdit may also mark the cell read-only. The text is either the
 * fixed Text value or the cell's data, passed through StringFormatter with the Format string.
 * Every visual property setter repaints the grid and hides the label, so the next Edit places it
 * again with the new settings.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Tortevio.ColumnStyles.S1;

namespace Tortevio.ColumnStyles
{
	/// <summary>
	/// Summary description for LinkLabelColumn.
	/// </summary>
	public class LinkLabelColumn : DataGridColumnStyle {

		/// <summary>
		/// One label control serves every row. Edit sizes and positions it over the current cell,
		/// and ConcedeFocus, Abort and Commit collapse it to an empty rectangle.
		/// </summary>
		private DataGridLinkLabel linkLabel;
		/// <summary>
		/// Set only by Edit, when the cell is visible, and read by LinkLabelClick to report the
		/// clicked row. It is null when the list item is not a DataRowView.
		/// </summary>
		private DataRow currentRow;
		private int currentRowNumber;
		/// <summary>
		/// Used as the link color in both Paint and Edit when UsingTableStyleColors is false. It
		/// starts as the label's default LinkColor.
		/// </summary>
		private Color linkColor;
		/// <summary>
		/// Paint uses controlBackColor for the control area, and Edit uses controlActiveBackColor
		/// for the focused label. Both start as the Window system color.
		/// </summary>
		private Color controlBackColor;
		private Color controlActiveBackColor;

		private bool usingDataForText = false;
		private string text = string.Empty;
		private bool alwaysVisible = true;

		/// <summary>
		/// Applied through StringFormatter.Formatted to both the fixed Text and the column data, in
		/// both Paint and Edit.
		/// </summary>
		private string formatString="F2";
		private bool showCellMargins=true;

		/// <summary>
		/// Inset applied on each side when ShowCellMargins is true. For example, bounds
		/// (10,5,100,20) become (12,6,96,18).
		/// </summary>
		private int horizontalMargin=2;
		private int verticalMargin=1;
		private bool respectReadOnly=true;
		private bool disabledWhenReadOnly=true;
		private bool smoothScrolling = true;
		/// <summary>
		/// Assigned in Edit only when the current item is not a DataRowView, so it keeps its last
		/// value while DataRowView rows are edited.
		/// </summary>
		private object currentItem = null;
		private bool visibleInParentRow = true;
		private bool usingTableStyleColors = false;
		private bool fillCellWithBackColor = false;
		private StringTrimming trimming = StringTrimming.None; // for wordwrapping
		private bool wordWrap = true; // for wordwrapping

		/// <summary>
		/// The label starts hidden, with centered text, until Edit shows it. Changes to ReadOnly,
		/// NullText, Font and MappingName all route to InvalidateGrid.
		/// </summary>
		public LinkLabelColumn() {
			Licenser.Enforce(this);
			linkLabel=new DataGridLinkLabel();
			linkLabel.Visible=false;
			linkLabel.TabStop=true;
			linkLabel.TextAlign=ContentAlignment.MiddleCenter;
			linkColor=linkLabel.LinkColor;

			linkLabel.MouseUp += new MouseEventHandler(LinkLabelMouseUp);
			linkLabel.VisibleChanged +=new EventHandler(LinkLabelVisibleChanged);

			ReadOnlyChanged+=new EventHandler(OnStyleChanged);
			NullTextChanged +=new EventHandler(OnStyleChanged);
			FontChanged+=new EventHandler(OnStyleChanged);
			MappingNameChanged+=new EventHandler(OnStyleChanged);
			linkLabel.BackColor = Color.FromKnownColor(KnownColor.Window);

			controlBackColor = linkLabel.BackColor;

			controlActiveBackColor = linkLabel.BackColor;
		}
		/// <summary>
		/// Gets or Sets a value that determines whether or not the text in the cell wraps to fit the cell or
		/// remains as a single line of text possibly being shown truncated
		/// </summary>
		[Category("LinkLabel"),
		Description("Gets or Sets a value that determines whether or not the text in the cell wraps to fit the cell or remains as a single line of text possibly being shown truncated")]
		public bool WordWrap {
			get {
				return wordWrap;
			}
			set {
				wordWrap=value;
				InvalidateGrid();
			}
		}
		/// <summary>
		///  Gets or sets the shortcut menu associated with the <see cref="LinkLabel"/>.
		/// </summary>
		[Category("LinkLabel"),
		Description("Gets or sets the shortcut menu associated with the LinkLabel")]
		public ContextMenu ContextMenu {
			get {
				return linkLabel.ContextMenu;
			}
			set {
				linkLabel.ContextMenu=value;
			}
		}
		/// <summary>
		/// Specifies how to trim characters from a string that does not completely fit into a layout shape.
		/// </summary>
		[Category("LinkLabel"),
		Description("Specifies how to trim characters from a string that does not completely fit into a layout shape.")]
		public StringTrimming StringTrimming {
			get {
				return trimming;
			}
			set {
				trimming = value;
				InvalidateGrid();
			}
		}

		/// <summary>
		/// The background color used to display the face of the control
		/// </summary>
		[Category("LinkLabel"),
		Description("The background color used to display the face of the control")]
		public Color BackColor {
			get {
				return controlBackColor;
			}
			set {
				controlBackColor=value;
				InvalidateGrid();
			}
		}
		/// <summary>
		/// The background color when the control has the focus
		/// </summary>
		[Category("LinkLabel"),
		Description("The background color when the control has the focus")]
		public Color ActiveBackColor {
			get {
				return controlActiveBackColor;
			}
			set {
				controlActiveBackColor=value;
				InvalidateGrid();
			}
		}
		/// <summary>
		/// If true, the first character preceded by an ampersand (&amp;) will be used as the mnemonic key
		/// </summary>
		[Category("LinkLabel"),
		Description("If true, the first character preceded by an ampersand (&) will be used as the mnemonic key")]
		public bool UseMnemonic {
			get {
				return linkLabel.UseMnemonic;
			}
			set {
				linkLabel.UseMnemonic=value;
				InvalidateGrid();
			}
		}
		/// <summary>
		/// Determine whether the control is shown in the parent row section of the datagrid, only applies if AlwaysVisible=true
		/// </summary>
		[Category("LinkLabel"),
		Description("Determine whether the control is shown in the parent row section of the datagrid, only applies if AlwaysVisible=true")]
		public bool VisibleInParentRow {
			get {
				return visibleInParentRow;
			}
			set {
				visibleInParentRow=value;
				InvalidateGrid();
			}
		}


		/// <summary>
		/// Determines whether or not the linklabel is shown disabled when the column is readonly (see RespectReadOnly)
		/// </summary>
		[Category("LinkLabel"),
		Description("Determines whether or not the linklabel is shown disabled when the column is readonly (see RespectReadOnly)")]
		public bool DisabledWhenReadOnly {
			get {
				return disabledWhenReadOnly;
			}
			set {
				disabledWhenReadOnly=value;
				InvalidateGrid();
			}
		}
		/// <summary>
		/// Determines whether or not the scrolling follows standard DataGrid scrolling (false) or smoothes out the scrolling (true default)
		/// </summary>
		[Category("LinkLabel"),
		Description("Determines whether or not the scrolling follows standard DataGrid scrolling (false) or smoothes out the scrolling (true default)")]
		public bool SmoothScrolling {
			get {
				return smoothScrolling;
			}
			set {
				smoothScrolling=value;
			}
		}

		/// <summary>
		/// Determines whether or not the linklabel respects the settings of readonly in the DataGrid,TableStyle,ColumnStyle or DataColumn
		/// </summary>
		[Category("LinkLabel"),
		Description("Determines whether or not the linklabel respects the settings of readonly in the DataGrid,TableStyle,ColumnStyle or DataColumn")]
		public bool RespectReadOnly {
			get {
				return respectReadOnly;
			}
			set {
				respectReadOnly=value;
				InvalidateGrid();
			}
		}

		/// <summary>
		/// Set the LinkLabel Text property
		/// </summary>
		[Category("LinkLabel"),
		Description("Set the LinkLabel Text property")]
		public string Text {
			get {
				return text;
			}
			set {
				text=value;
				InvalidateGrid();
			}
		}


		/// <summary>
		/// Uses the underlying data as the Text property of the button
		/// </summary>
		[Category("LinkLabel"),
		Description("Uses the underlying data as the Text property of the button")]
		public bool UsingDataForText {
			get {
				return usingDataForText;
			}
			set {
				usingDataForText=value;
				InvalidateGrid();
			}
		}

		/// <summary>
		/// The alignment of the text that will be displayed on the face of the control
		/// </summary>
		[Category("LinkLabel"),
		Description("The alignment of the text that will be displayed on the face of the control")]
		public ContentAlignment TextAlign {
			get {
				return linkLabel.TextAlign;
			}
			set {
				linkLabel.TextAlign=value;
				InvalidateGrid();
			}
		}

		/// <summary>
		/// Determine whether the control is always visible, or only visible when the cell is the current cell
		/// </summary>
		[Category("LinkLabel"),
		Description("Determine whether the control is always visible, or only visible when the cell is the current cell")]
		public bool AlwaysVisible {
			get {
				return alwaysVisible;
			}
			set {
				alwaysVisible=value;
				InvalidateGrid();
			}
		}
		/// <summary>
		/// Formats the contents of the cell
		/// </summary>
		[Category("LinkLabel"),
		Description("Formats the contents of the cell")]
		public string Format {
			get {
				return formatString;
			}
			set {
				formatString=value;
				InvalidateGrid();
			}
		}
		/// <summary>
		/// Determines the color of the hyperlink in it's default state
		/// </summary>
		[Category("LinkLabel"),
		Description("Determines the color of the hyperlink in it's default state")]
		public Color LinkColor {
			get {
				return linkColor;
			}
			set {
				linkColor = value;
				InvalidateGrid();
			}
		}
		/// <summary>
		/// Determines the color of the hyperlink the user is clicking on the link
		/// </summary>
		[Category("LinkLabel"),
		Description("Determines the color of the hyperlink the user is clicking on the link")]
		public Color ActiveLinkColor {
			get {
				return linkLabel.ActiveLinkColor;
			}
			set {
				linkLabel.ActiveLinkColor=value;
				InvalidateGrid();
			}
		}

		/// <summary>
		/// Shows a small margin round the control when true, when false the control fills the entire cell
		/// </summary>
		[Category("LinkLabel"),
		Description("Shows a small margin round the control when true, when false the control fills the entire cell")]
		public bool ShowCellMargins {
			get {
				return showCellMargins;
			}
			set {
				showCellMargins=value;
				InvalidateGrid();
			}
		}
		/// <summary>
		/// Determines whether the colors in the cell are the TableStyle Colors or the user settable Colors
		/// </summary>
		[Category("LinkLabel"),
		Description("Determines whether the colors in the cell are the TableStyle Colors or the user settable Colors")]
		public bool UsingTableStyleColors {
			get {
				return usingTableStyleColors;
			}
			set {
				usingTableStyleColors =value;
				InvalidateGrid();
			}
		}
		/// <summary>
		/// Determines whether to fill the entire cell with the selected BackColor color
		/// </summary>
		[Category("Cell"),
		Description("Determines whether to fill the entire cell with the selected BackColor color")]
		public bool FillCellWithBackColor {
			get {
				return fillCellWithBackColor;
			}
			set {
				fillCellWithBackColor =value;
				InvalidateGrid();
			}
		}

		void OnDataGridScroll(object sender, System.EventArgs e) {
			linkLabel.Visible=false;
			SmoothScroller.StartScrolling();
		}

		/// <summary>
		/// Only the left button counts as a click. Other buttons do nothing here, so a right-button
		/// release can still open the label's ContextMenu.
		/// </summary>
		void LinkLabelMouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
			if (e.Button==System.Windows.Forms.MouseButtons.Left) {
				LinkLabelClick(sender,new System.EventArgs());
			}
		}

		void LinkLabelClick(object sender, System.EventArgs e) {
			// The grid is told the column is editing before CellClicked handlers run, using the
			// row saved by the last visible Edit.
			ColumnStartedEditing(linkLabel);
			OnCellClicked(currentRow,currentRowNumber,currentItem);
		}

		void LinkLabelVisibleChanged(object sender, System.EventArgs e) {
			Control c=(Control)sender;
		}

		/// <summary>
		/// Collapsing the label to an empty rectangle when focus leaves the cell, on abort and on
		/// commit stops it from covering another cell. Commit always reports success because
		/// nothing is written back to the data source.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void ConcedeFocus() {
			linkLabel.Bounds = Rectangle.Empty;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void Abort(int rowNum) {
			linkLabel.Bounds = Rectangle.Empty;
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override bool Commit(CurrencyManager source, int rowNum)
		{
			linkLabel.Bounds = Rectangle.Empty;
			return true;
		}
		
		/// <summary>
		/// Shows the clickable label over the current cell. It returns early, without showing the
		/// label, when read-only applies. Before positioning, it narrows the cell for the error
		/// icon and lets CellEdit handlers choose colors or mark the cell read-only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible) {
			DataRow row=null;
			// A DataRowView gives access to the table's column settings and row errors. Any other
			// item is kept in currentItem so that CellClicked can still pass it on.
			if (source.Current is DataRowView) {
				DataRowView dataRowView =(DataRowView)source.Current;
				row=dataRowView.Row;
			}
			else {
				currentItem = source.Current;
				row=null;
			}
			// This read-only check covers the grid's readOnly flag, the column style's own
			// ReadOnly, and the bound DataColumn's ReadOnly.
			if (respectReadOnly) {
				if (readOnly || ReadOnly) {
					return;
				}
				if (row!=null) {
					if (row.Table.Columns[MappingName].ReadOnly) {
						return;
					}
				}
			}
			
			if (row!=null) {
				// Every column in error whose name matches MappingName, ignoring case, takes 15
				// pixels for the error icon. In left-to-right layout the label also shifts right:
				// X=50, Width=100 becomes X=65, Width=85. In right-to-left layout only the width
				// shrinks.
				if (row.HasErrors) {
					DataColumn[] errs = row.GetColumnsInError();
					foreach (DataColumn column in errs) {
						if (column.ColumnName.ToUpper()==this.MappingName.ToUpper()) {
							if (linkLabel.RightToLeft==System.Windows.Forms.RightToLeft.No) {
								bounds.X+=15; // for Error Icon in the cell
								bounds.Width-=15;
							}
							else {
								bounds.Width-=15;
							}
						}
					}
				}
			}

			Color cellforeColor;
			Color cellbackColor;
			// With table style colors, odd rows take AlternatingBackColor: row 3 gets the
			// alternating color and row 4 gets BackColor.
			if (usingTableStyleColors) {
				cellforeColor = DataGridTableStyle.LinkColor;
				if (rowNum%2!=0) {
					cellbackColor = DataGridTableStyle.AlternatingBackColor;
				}
				else {
					cellbackColor = DataGridTableStyle.BackColor;
				}
			}
			else {
				cellbackColor = controlActiveBackColor;
				cellforeColor = linkColor;
			}
			
			object currentURI = source.Current;
			object columnValue = GetColumnValueAtRow(source,rowNum);

			// The event arguments start with ReadOnly false, so the label stays clickable unless a
			// handler sets it.
			CellEditEventArgs e = new CellEditEventArgs(currentURI,columnValue,rowNum,false,cellforeColor,cellbackColor);
			OnCellEdit(this,e);

			// When a handler marks the cell read-only, the label is focused at zero size and no
			// text is drawn on it. Because the method returns early, currentRow and
			// currentRowNumber keep their values from the last editable cell.
			if (e.ReadOnly) {
				if (cellIsVisible) {
					linkLabel.Bounds = new Rectangle(0,0,0,0);
					linkLabel.Visible=true;
				}
				linkLabel.Focus();
				return;
			}
			linkLabel.LinkColor = e.ControlForeColor;
			linkLabel.BackColor = e.ControlBackColor;


			if (cellIsVisible) {
				Rectangle r = bounds;
				if (ShowCellMargins) {
					r.X+=horizontalMargin;
					r.Y+=verticalMargin;
					r.Height-=verticalMargin*2;
					r.Width-=horizontalMargin*2;
				}
				linkLabel.Bounds=r;
				if (usingDataForText) {
					object dataForText = GetColumnValueAtRow(source,rowNum);
					// DBNull values are replaced by the column's NullText before formatting.
					if (dataForText is DBNull) {
						dataForText=NullText;
					}
					linkLabel.Text = StringFormatter.Formatted(dataForText,formatString);
				}
				else {
					linkLabel.Text = StringFormatter.Formatted(this.text,formatString);
				}
				linkLabel.Visible=true;
				linkLabel.Focus();
				this.currentRow=row;
				this.currentRowNumber=rowNum;
			}
			else {
				// A cell that is not on screen hides the label instead of positioning it.
				linkLabel.Visible=false;
			}
		}


		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override int GetMinimumHeight() {
			// The row height is the font height plus the vertical margin plus 3 pixels. For
			// example, a 13-pixel font gives 17.
			return FontHeight+verticalMargin+3;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override int GetPreferredHeight(Graphics g, object value) {
			return (FontHeight+verticalMargin+3);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override Size GetPreferredSize(Graphics g, object value) {
			// Measures the displayed text with the grid's font, using the fixed Text when
			// UsingDataForText is false. A value that is not a string makes the cast throw, and
			// the catch then returns 35 wide by the minimum height.
			object displayValue = value;
			try {
				if (!usingDataForText) {
					displayValue = this.text;
				}
				Size s = Size.Ceiling(g.MeasureString((string) displayValue,DataGridTableStyle.DataGrid.Font));
				// Width adds both margins, 5 pixels, and 1 more for solid grid lines. A measured
				// 60x15 becomes 70x17.
				s.Width+=horizontalMargin*2+5+(DataGridTableStyle.GridLineStyle == DataGridLineStyle.Solid ? 1 : 0);
				s.Height+=verticalMargin*2;
				return s;
			}
			catch {
				return new Size(35,GetMinimumHeight());
			}
		}

		/// <summary>
		/// Passes the grid to the label. Outside design mode it also repaints on table style
		/// ReadOnly changes and gives the label the style's preferred row height.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void SetDataGridInColumn(DataGrid value) { 
			if (value!=null) {
				linkLabel.SetDataGrid(value);
				if (!DesignMode) {
					if (DataGridTableStyle != null) {
						DataGridTableStyle.ReadOnlyChanged += new EventHandler(OnStyleChanged);
						linkLabel.Height = DataGridTableStyle.PreferredRowHeight;
					}
				}
			}
		}

		/// <summary>
		/// Paints the cell as normal
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum) {
			Paint(g,bounds,source,rowNum,false);
		}

		/// <summary>
		/// Paints the cell as normal
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, bool alignToRight) {
			// Builds brushes from the table style's colors for callers that supply none.
			Brush backBrush = new SolidBrush(DataGridTableStyle.BackColor);
			Brush foreBrush = new SolidBrush(DataGridTableStyle.ForeColor);
			Paint(g,bounds,source,rowNum,backBrush,foreBrush,alignToRight);
		}
		/// <summary>
		/// Paints the cell with the background in a different color
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum,
			Brush backBrush, Brush foreBrush,	bool alignToRight) {
			// cellbackColor fills the whole cell, while backColor is the control color handed to
			// CellPaint. selectBackColor is true when both brushes match the table style's
			// selection colors.
			Color cellbackColor=((SolidBrush)backBrush).Color;
			Color foreColor=((SolidBrush)foreBrush).Color;

			Color backColor = ((SolidBrush)backBrush).Color;
			bool selectBackColor = (backColor == DataGridTableStyle.SelectionBackColor) &&
				foreColor == DataGridTableStyle.SelectionForeColor;
			Point p = new Point(bounds.X, bounds.Y);
			// A hit test at the cell's top-left corner tells whether this cell is drawn in the
			// parent rows area.
			DataGrid.HitTestInfo hti = DataGridTableStyle.DataGrid.HitTest(p);
			bool inParentRows = (hti.Type == DataGrid.HitTestType.ParentRows);

			// enableColor is false only for parent rows when VisibleInParentRow is false, and it
			// only decides whether the text is underlined.
			bool enableColor=true;
			if (!visibleInParentRow) {
				if (inParentRows) {
					enableColor=false;
				}
			}
			// readOnlyMode is passed to DrawText. A DataColumn's ReadOnly is a table-wide setting,
			// so reading it through the current row gives the same answer for every row.
			bool readOnlyMode=false;
			if (respectReadOnly && disabledWhenReadOnly) {
				readOnlyMode = DataGridTableStyle.ReadOnly || ReadOnly || DataGridTableStyle.DataGrid.ReadOnly;
				if (!readOnlyMode) {				
						if (source.Current is DataRowView) {
						DataRowView rview = (DataRowView)source.Current;
						DataRow row = rview.Row;
						readOnlyMode = row.Table.Columns[MappingName].ReadOnly;
					}
				}
			}
			// The error-icon width is removed only when text is not aligned to the right. The row
			// is fetched by rowNum, not taken from the current item.
			if (!alignToRight) {
				if (source.Current is DataRowView) {
					DataRowView rview = (DataRowView)source.List[rowNum];
					DataRow row = rview.Row;
					if (row.HasErrors) {
						DataColumn[] errs = row.GetColumnsInError();
						foreach (DataColumn column in errs) {
							if (column.ColumnName.ToUpper()==this.MappingName.ToUpper()) {
								bounds.Width-=15;
							}
						}
					}
				}
			}

			string s = linkLabel.Text;
			object columnValue;
			if (usingDataForText) {
				columnValue = GetColumnValueAtRow(source,rowNum);
				if (columnValue is DBNull) {
					columnValue=NullText;
				}
				s = StringFormatter.Formatted(columnValue,formatString);
			}
			else {
				s = StringFormatter.Formatted(text,formatString);
			}

			Rectangle r = bounds;
			if (ShowCellMargins) {
				r.X+=horizontalMargin;
				r.Y+=verticalMargin;
				r.Height-=verticalMargin*2;
				r.Width-=horizontalMargin*2;
			}
			// This first fill uses the caller's brush. The cell is filled again once CellPaint
			// handlers have had their chance to change the color.
			g.FillRectangle(backBrush,bounds);

			Rectangle clip = r;
			// Keeps text out of the row header. Left-aligned: with a 35-pixel header, a clip
			// starting at X=20 moves to X=37. Right-aligned: with grid width 400 and clip X=300,
			// Width=80, the right edge 380 exceeds 365, so the width becomes 400-35-300-2=63.
			int rowHeaderWidth = DataGridTableStyle.RowHeaderWidth;

			if (DataGridTableStyle.RowHeadersVisible) {
				if (alignToRight) {
					if (clip.X+clip.Width > (DataGridTableStyle.DataGrid.Width-rowHeaderWidth)) {
						clip.Width = DataGridTableStyle.DataGrid.Width-rowHeaderWidth-clip.X-2;
					}
				}

				else if (clip.X < rowHeaderWidth) {
					clip.X=rowHeaderWidth+2;
				}
			}

			g.SetClip(clip);

			// Selected cells and parent rows keep the colors they were given. Otherwise table
			// style or custom colors apply, and FillCellWithBackColor extends controlBackColor to
			// the whole cell only when custom colors are in use.
			if (!inParentRows && !selectBackColor) {
				if (usingTableStyleColors) {
					foreColor = DataGridTableStyle.LinkColor;
					if (rowNum%2!=0) {
						backColor = DataGridTableStyle.AlternatingBackColor;
					}
					else {
						backColor = DataGridTableStyle.BackColor;
					}
				}
				else {
					backColor = controlBackColor;
					foreColor = linkColor;
					if (FillCellWithBackColor) {
						cellbackColor = backColor;
					}
				}
			}

			// The handler sees the list item, its value and the proposed colors. The brushes used
			// below are rebuilt from whatever the handler leaves in the event arguments.
			CellPaintEventArgs e = new CellPaintEventArgs(source.List[rowNum], 
				GetColumnValueAtRow(source,rowNum),rowNum,cellbackColor,foreColor,
				backColor,selectBackColor,inParentRows);
			OnCellPaint(this,e);
			backBrush = new SolidBrush(e.CellBackColor);
			g.FillRectangle(backBrush,bounds);
			foreBrush = new SolidBrush(e.ControlForeColor);
			backBrush = new SolidBrush(e.ControlBackColor);

			Font f = DataGridTableStyle.DataGrid.Font;
			StringFormat format = Tortevio.ColumnStyles.S1.StringFormatter.CreateStringFormat(alignToRight,this.linkLabel.TextAlign,wordWrap,trimming);
			if (linkLabel.UseMnemonic) {
				format.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
			}
			else {
				format.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
			}

			// Far alignment in left-to-right layout becomes Near with the right-to-left direction
			// flag. This keeps the text at the right edge.
			if (format.Alignment==StringAlignment.Far && !alignToRight) {
				format.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
				format.Alignment = StringAlignment.Near;
			}
			if (format.Alignment==StringAlignment.Center) {
				format.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
			}

			// The underlined link font is used only when AlwaysVisible is set and the cell is not
			// a hidden parent row. Otherwise the grid's plain font is used.
			if (alwaysVisible) {
				if (enableColor) {
					f = new Font(linkLabel.Font, FontStyle.Underline);
				}
			}
			Tortevio.ColumnStyles.S1.WindowsThemeSupport.DrawText(g, s, f, foreBrush, r, format, readOnlyMode);
			// Resetting the clip stops this cell's clip from limiting drawing that follows on the
			// same Graphics.
			g.ResetClip();
		}
		
		public event CellClickedEventHandler CellClicked;
		public delegate void CellClickedEventHandler(object source, CellClickedEventArgs e);
		private void OnCellClicked(DataRow row , int rowNumber, object item) {
			CellClickedEventArgs e = new CellClickedEventArgs(row,rowNumber,item);
			if (CellClicked!=null) {
				CellClicked(this,e);
			}
		}

		public event CellPaintEventHandler CellPaint;
		public delegate void CellPaintEventHandler(object source, CellPaintEventArgs e);
		/// <summary>
		/// Handlers always receive this column as the sender, whatever source is passed in.
		/// </summary>
		private void OnCellPaint(object source, CellPaintEventArgs e) {
			if (CellPaint!=null) {
				CellPaint(this,e);
			}
		}

		public event CellEditEventHandler CellEdit;
		public delegate void CellEditEventHandler(object source, CellEditEventArgs e);
		private void OnCellEdit(object source, CellEditEventArgs e) {
			if (CellEdit!=null) {
				CellEdit(this,e);
			}
		}



		/// <summary>
		/// Does nothing in design mode or before the column is attached to a grid. Hiding the label
		/// makes the next Edit place it again with the new settings.
		/// </summary>
		void InvalidateGrid() {
			if ((!DesignMode) && (DataGridTableStyle!=null) && (DataGridTableStyle.DataGrid!=null)){
				DataGridTableStyle.DataGrid.Invalidate();
				linkLabel.Visible=false;
			}
		}

		void OnStyleChanged(object sender, System.EventArgs e) {
			InvalidateGrid();
		}
	}
}
