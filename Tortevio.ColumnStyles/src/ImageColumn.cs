using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using Tortevio.ColumnStyles.S1;

namespace Tortevio.ColumnStyles
{
	/// <summary>
	/// A DataGrid column style that displays an image from an ImageList in each cell.
	/// </summary>
	public class ImageColumn:DataGridColumnStyle{
		#region cell data

		private DataGridPictureBox box;
		private System.Windows.Forms.ImageList  images=null;
		private Image nullImage=null;
		private int imageIndex=-1;

		//dataRow is the datarow in current column style at the rowNum
		private DataRow dataRow;
		private int rowNum;

		private bool usingDataForImageIndex=false;
		private bool alwaysVisible=true;
		private bool showCellMargins=true;
		private int cellMarginWidth=2;
		private int cellMarginHeight=1;

		private Color backColor;
		private Color backColorActive;
		private bool respectReadOnly=true;
		private bool _SmoothScrolling=true;
		private object cellValue=null;

		private bool _VisibleInParentRow=true;
		private bool _UsingTableStyleColors=false;
		private bool _FillCellWithBackColor=false;
		#endregion

		/// <summary>
		/// Initializes a new instance of the ImageColumn class.
		/// </summary>
		public ImageColumn():base(){
			
			// This check runs before anything else, so an expired evaluation throws before the
			// PictureBox is created.
			Licenser.Enforce(this);

			box=new DataGridPictureBox();

			// Hide the PictureBox control.
			box.Visible=false;
			box.TabStop=true;

			box.MouseUp +=new MouseEventHandler(this.OnPictureBoxMouseUp);
			box.VisibleChanged +=new EventHandler(this.OnPictureBoxVisibleChanged);
			ReadOnlyChanged+=new EventHandler(OnOtherPropertyChanged);
			NullTextChanged+=new EventHandler(OnOtherPropertyChanged);

			FontChanged+=new EventHandler(OnOtherPropertyChanged);
			MappingNameChanged +=new EventHandler(OnOtherPropertyChanged);
			// Set the backcolor.
			box.BackColor=Color.FromKnownColor(KnownColor.Window);
			backColor=box.BackColor;
			backColorActive=box.BackColor;
		}

		#region Properties

		/// <summary>
		/// Gets or sets the shortcut menu associated with the PictureBox.
		/// </summary>
		[Category("PictureBox"),
			Description("Gets or sets the shortcut menu associated with the PictureBox")]
		public System.Windows.Forms.ContextMenu ContextMenu{
			get {
				return box.ContextMenu;
			}
			set {
				box.ContextMenu=value;
			}
		}
		#region layout


		/// <summary>
		/// The background color used to display the face of the control.
		/// </summary>
		[Category("PictureBox"),Description("The background color used to display the face of the control")]
		public Color BackColor {
			get { return backColor;  }
			set { backColor = value;OnOtherPropertyChanged()   ; }
		}

		/// <summary>
		/// The background color when the control has the focus
		/// </summary>
		[Category("PictureBox"), Description("The background color when the control has the focus")]
		public Color ActiveBackColor {
			get { return backColorActive; }
			set {  backColorActive = value;OnOtherPropertyChanged(this,new EventArgs())   ;}
		}
		/// <summary>
		/// Determine whether the control is shown in the parent row section of the datagrid, only applies if AlwaysVisible=true
		/// </summary>
		[Category("PictureBox"), Description("Determine whether the control is shown in the parent row section of the datagrid, only applies if AlwaysVisible=true")]
		public bool VisibleInParentRow{
			get{ return _VisibleInParentRow;}
			set{ _VisibleInParentRow=value;OnOtherPropertyChanged(this,new EventArgs());}
		}
		/// <summary>
		/// Determines whether or not the scrolling follows standard DataGrid scrolling (false) or smoothes out the scrolling (true default)
		/// </summary>
		[Category("PictureBox"), Description("Determines whether or not the scrolling follows standard DataGrid scrolling (false) or smoothes out the scrolling (true default)")]
		public bool SmoothScrolling{
			get{ return _SmoothScrolling;}
			set{ _SmoothScrolling=value;}
		}

		#endregion
		#region Image

		/// <summary>
		/// The image to display when the underlying cell data is a null reference (Nothing in Visual Basic).
		/// </summary>
		[Category("Display"),DefaultValue(null),Description("Specifies the image to display when the cell contains a null reference (Nothing in Visual Basic)")]
		public Image NullImage {
			get { return nullImage; }
			set { nullImage = value;OnOtherPropertyChanged(this,new EventArgs()); }
		}

		/// <summary>
		/// Determines whether or not the image respects the DataGrid,DataGridTableStyle,DataGridColumnStyle,DataColumn settings
		/// of the ReadOnly property, default=true, when ststed to false, the image is editable regardless of what the other
		/// settings are, the readonly setting only applies when you can choose images via mouse click rather than use the 
		/// image index property, or read the data from a column.
		/// </summary>
		[Category("PictureBox"), Description("Determines whether or not the image respects the settings of readonly in the DataGrid,TableStyle,ColumnStyle or DataColumn")]
		public bool RespectReadOnly {
			get { return respectReadOnly; }
			set { respectReadOnly = value;OnOtherPropertyChanged(this,new EventArgs())    ;}
		}

		


		/// <summary>
		/// The imagelist to use to get the image to display in each cell of the column
		/// </summary>
		/// <remarks>This property is required for the operation of the ImageColumn column style</remarks>
		[Category("PictureBox"), Description("The imagelist to get the image to display in cell of the column")]
		public ImageList ImageList  {
			get { return images; }
			set { images=value;OnOtherPropertyChanged(this,new EventArgs())    ;}
		}

		/// <summary>
		/// Indicates how the Image is displayed
		/// </summary>
		[Category("PictureBox"),Description("Indicates how the Image is displayed")]
		public System.Windows.Forms.PictureBoxSizeMode SizeMode{
			get{
				return box.SizeMode;
			}
			set{
				box.SizeMode=value;
				OnOtherPropertyChanged(this,new EventArgs())    ;
			
			}
		}


		/// <summary>
		/// Determine whether the control is always visible, or only visible when the cell is the current cell
		/// </summary>
		[Category("PictureBox"), Description("Determine whether the control is always visible, or only visible when the cell is the current cell")]
		public  bool AlwaysVisible {
			get { return alwaysVisible; }
			set { alwaysVisible = value ;OnOtherPropertyChanged(this,new EventArgs())   ;}
		}

		/// <summary>
		/// Uses the underlying data as the image index
		/// </summary>
		[Category("PictureBox"), Description("Uses the underlying data as the image index")]
		public  bool UsingDataForImageIndex {
			get { return usingDataForImageIndex; }
			set { usingDataForImageIndex = value;OnOtherPropertyChanged(this,new EventArgs())   ;}
		}

		/// <summary>
		/// Uses this image index for the image in every cell of the column
		/// </summary>
		[Category("PictureBox"), Description("Uses this image index for the image in every cell of the column")]
		public int ImageIndex {
			get { return imageIndex; }
			set { imageIndex = value;OnOtherPropertyChanged(this,new EventArgs())   ;}
		}

		/// <summary>
		/// Shows a small margin round the control when true, when false the control fills the entire cell
		/// </summary>
		/// <remarks>
		/// The size of the margin is defined by one of these properties: 
		///	<list type="bullet">
		///		<item><description>CellMarginHeight</description></item>
		///		<item><description>CellMarginWidth</description></item>
		///	</list>
		/// </remarks>
		[Category("PictureBox"), Description("Shows a small margin round the control when true, when false the control fills the entire cell")]
		public  bool ShowCellMargins {
			get { return showCellMargins; }
			set { showCellMargins = value;OnOtherPropertyChanged(this,new EventArgs())   ;}
		}

		/// <summary>
		/// Determines whether the colors in the cell are the TableStyle Colors or the user settable Colors
		/// </summary>
		[Category("PictureBox"), Description("Determines whether the colors in the cell are the TableStyle Colors or the user settable Colors")]
		public bool UsingTableStyleColors {
			get { return _UsingTableStyleColors; }
			set { _UsingTableStyleColors = value;OnOtherPropertyChanged(this,new EventArgs())   ;}
		}

		/// <summary>
		/// Determines whether to fill the entire cell with the selected BackColor color
		/// </summary>
		[Category("Cell"), Description("Determines whether to fill the entire cell with the selected BackColor color")]
		public bool FillCellWithBackColor {
			get { return _FillCellWithBackColor; }
			set { _FillCellWithBackColor = value;OnOtherPropertyChanged(this,new EventArgs())   ;}
		}
		#endregion

		#endregion

		#region Event Handlers
		private void OnDataGridScroll(object sender,System.EventArgs e){

			// The box is hidden during scrolling so it does not stay at an old cell position.
			box.Visible=false;

			SmoothScroller.StartScrolling();
		}

		private void OnPictureBoxMouseUp(object sender,MouseEventArgs e){
			// MouseUp occurs after Click.
			if(e.Button==MouseButtons.Left){
				OnPictureBoxClick(sender,new EventArgs());
			}
		}
		
		private void OnPictureBoxClick(object sender,EventArgs e){
			// This gives the column notification that the
			// user started editing its contents in the control.
			ColumnStartedEditing(box);
			OnCellClicked(dataRow,rowNum,cellValue);
		}

		private void OnPictureBoxVisibleChanged(object sender,EventArgs e){
			Control c=(Control)sender;
		}
		#endregion

		#region Overrides

		/// <summary>
		/// Makes the PictureBox control invisible when the column loses focus.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void ConcedeFocus(){
			// Hide the bounds rectangle from view.
			box.Bounds=Rectangle.Empty;
		}

		/// <summary>
		/// Hides the PictureBox control when the left mouse key is depressed over another cell, and 
		/// does not cause any action where user alters the bitmap in the PictureBox
		/// </summary>
		/// <param name="rowNum">unused</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void Abort(int rowNum){
			box.Bounds=Rectangle.Empty;
		}

		/// <summary>
		/// Hides the PictureBox control when the row is passed over,
		/// and changes are committed with the users making any changes to the bitmap.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override bool Commit(CurrencyManager source, int rowNum){
			box.Bounds=Rectangle.Empty;
			return true;
		}

		/// <summary>
		/// Positions and shows the PictureBox over the cell being edited, using the
		/// selected background and foreground colors. Overriden to support the DataGrid control.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void Edit(CurrencyManager source,
			int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible){

			DataRow currentDataRow;
			if(source.Current is DataRowView){
				DataRowView view=(DataRowView)(source.Current);
				currentDataRow=view.Row;
			}else{
				// For non-DataRowView sources the current item itself is kept as the value passed
				// to CellClicked, and no row is recorded.
				cellValue=source.Current;
				currentDataRow=null;
			}
			if(RespectReadOnly){
				// Both the grid's readOnly argument and this column's ReadOnly stop editing; the
				// bound DataColumn's ReadOnly is checked next.
				if(readOnly||ReadOnly)return;
				if(currentDataRow!=null&&  currentDataRow.Table.Columns[MappingName].ReadOnly) return;
			}


			if(currentDataRow!=null){
				if (currentDataRow.HasErrors){

					DataColumn[] colsAnerr;
					colsAnerr=currentDataRow.GetColumnsInError();
					foreach(DataColumn colAnerr in colsAnerr){
	
						// Column names are compared without case, so a mapping name differing only
						// in case still finds the error.
						if(colAnerr.ColumnName.ToUpper()==MappingName.ToUpper()){

							// move bounds to the right
							if(box.RightToLeft==RightToLeft.No){
								bounds.X += 15;
								bounds.Width -= 15;
							}else{
								bounds.Width  -= 15;
							}
						}
					}
				}
			}
			Color fore;
			Color back;

			if(UsingTableStyleColors){
				fore=DataGridTableStyle.ForeColor;
				if(rowNum%2!=0){
					back=DataGridTableStyle.AlternatingBackColor;
				}else{
					back=DataGridTableStyle.BackColor;
				}

			}else{

				fore=box.ForeColor;
				back=backColorActive;
			}
			object sourceCurrent=source.Current;
			object currentValue=GetColumnValueAtRow(source,rowNum);
			// Handlers of CellEdit may set ReadOnly and change the control colours before the
			// control is shown.
			CellEditEventArgs args = new CellEditEventArgs(sourceCurrent,currentValue,rowNum,false,fore,back);
			OnCellEdit(this, args );
			if (args.ReadOnly){
				if (cellIsVisible) {

					// A read-only edit keeps a zero-size box visible so it can take focus without
					// covering the cell.
					box.Bounds = new Rectangle(0, 0,0,0);
					box.Visible = true;
				}
				
				box.Focus();
				return;
			};

			box.ForeColor = args.ControlForeColor;
			box.BackColor = args.ControlBackColor;

			if(cellIsVisible){

				Rectangle cellBounds= bounds;

				// Margins shrink the cell on every side; with width 2 and height 1, a 40x20 cell
				// gives a 36x18 box at offset (2,1).
				if(showCellMargins){
					cellBounds.X+= cellMarginWidth;
					cellBounds.Y += cellMarginHeight;

					cellBounds.Height-= cellMarginHeight*2;
					cellBounds.Width-= cellMarginWidth*2;
				
				}
				box.Bounds=cellBounds;


				if (UsingDataForImageIndex) {
					object key=GetColumnValueAtRow(source,rowNum);
					if(key is DBNull){
						key=-1;
					}
					imageIndex=(int)key;
					
				}
				// Any negative index selects NullImage; a non-negative index must be within the
				// ImageList's count.
				if (imageIndex < 0)
				{
					box.Image = nullImage;
				}
				else
				{
					box.Image = images.Images[imageIndex];
				}
				box.Visible=true;
				box.Focus();
				
				// Only a visible edit records the row, so a later click reports the row of the
				// last visible edit.
				dataRow=currentDataRow;
				this.rowNum=rowNum;
			}else{
				box.Visible=false;
			}
		}

		/// <summary>
		/// Gets the minimum height of a row.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override  int GetMinimumHeight(){
			
			int height= images.ImageSize.Height;
			// Only one vertical margin is added here, whereas GetPreferredSize adds two; ImageList
			// must be set or this throws.
			return (height+this.cellMarginHeight);
		}

		/// <summary>
		/// Gets the preferred height for the specified width.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override int GetPreferredHeight(Graphics g, object value){
			
			int height= images.ImageSize.Height;
			return (height+this.cellMarginHeight);
		}


		/// <summary>
		/// Gets the preferred height and width for the specified width and height.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override System.Drawing.Size GetPreferredSize(Graphics g, object value) {

			try{
				System.Drawing.Size size = images.ImageSize;
				// One extra pixel is allowed for a solid grid line; a 16x16 image with default
				// margins gives 21x18.
				size.Width += (cellMarginWidth*2)+(DataGridTableStyle.GridLineStyle==DataGridLineStyle.Solid?1:0);
				size.Height+=cellMarginHeight*2;
				return size;
			}catch{
				// Any failure, such as an unset ImageList or no table style, falls back to a 20x20
				// cell.
				return new Size(20,20);
			}
		}
		#endregion
		#region Set Data Grid in Column

		/// <summary>
		/// Sets the DataGrid that is hosting the PictureBox.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void SetDataGridInColumn(DataGrid value) {
			
			if(value!=null){
				this.box.SetDataGrid(value);

				// Executes only at run time.
				if(!this.DesignMode)
				{
					if (this.DataGridTableStyle != null)
					{

						// This need synchronizes the PictureBox with the settings 
						// of the DataGridTableStyle
						DataGridTableStyle.ReadOnlyChanged+=new EventHandler(OnOtherPropertyChanged);
						// The box starts at the table style's preferred row height.
						box.Height = this.DataGridTableStyle.PreferredRowHeight;
					}
				}
			}
		}
		#endregion

		#region paint

		/// <summary>
		/// Draws the PictureBox without the cellBackColor and cellForeColor.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum){
			Paint(g,bounds,source,rowNum,false);
		}

		/// <summary>
		/// Draws the PictureBox with the specified DataGridTableStyle alignment.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void Paint (Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, bool alignToRight){ 
			// Table style colours are used when no brushes are passed in.
			SolidBrush back=new SolidBrush(DataGridTableStyle.BackColor);
			SolidBrush fore=new SolidBrush(DataGridTableStyle.ForeColor);
			Paint(g,bounds,source,rowNum,back,fore,alignToRight);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void Paint (Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
		{

			// Both brushes must be SolidBrush or the casts throw.
			Color back=((SolidBrush)backBrush).Color;
			
			Color fore=((SolidBrush)foreBrush).Color;
			Color newBack = ((SolidBrush) backBrush).Color;

			// A cell counts as current only when both brushes match the table style's selection
			// colours; a custom back colour on a selected row is therefore not treated as current.
			bool current=(newBack == this.DataGridTableStyle.SelectionBackColor)&&(fore==DataGridTableStyle.SelectionForeColor);

			// work out whether the cell lies in the parent row section of the DataGrid

			Point p=new Point(bounds.X,bounds.Y);
			DataGrid.HitTestInfo hit;
			hit=DataGridTableStyle.DataGrid.HitTest(p);
			// Hit-testing the cell's top-left corner tells whether this paint is for the
			// parent-row strip rather than a data row.
			bool de=hit.Type==DataGrid.HitTestType.ParentRows;

			// whether or not to draw image in the cell
			bool showImage=true;
			if(!VisibleInParentRow){
				if(de){
					showImage=false;
				}
			}

			// reduce the width of the bounds to take into account the error icon
			if(!alignToRight){
				if (source.Current is DataRowView)
				{
					// The view is read by rowNum from the list, not from Current, because every
					// visible row is painted, not only the current one.
					DataRowView dataRowView=(DataRowView)source.List[rowNum];
					DataRow dataRow = dataRowView.Row;

					if (dataRow.HasErrors)
					{

						DataColumn[] colsAnerr;
						colsAnerr=dataRow.GetColumnsInError();
						foreach(DataColumn colAnerr in colsAnerr){
	
							if(colAnerr.ColumnName.ToUpper()==MappingName.ToUpper()){

								bounds.Width -= 15;

							}
						}
					}
				}
			}
			// Get the appropriate image.
			Image image;
			if (this.UsingDataForImageIndex)
			{
				object key=GetColumnValueAtRow(source,rowNum);
				if(key is DBNull){
					key=-1;
				}
				imageIndex=(int)key;
			}
			if (imageIndex < 0)
			{
				image = this.nullImage;
			}
			else
			{
				image = images.Images[imageIndex];
			}

			// the area the image is drawn in, inside the cell margins
			Rectangle rect=bounds;
			if(showCellMargins){
				rect.X+=cellMarginWidth;
				rect.Y+=cellMarginHeight;
				rect.Height-=cellMarginHeight*2;
				rect.Width-=cellMarginWidth*2;
			}

			Rectangle cellBounds=bounds;
				
			// Try to get the rowheader width, from the DataGrid
			int rowHeaderWidth=this.DataGridTableStyle.RowHeaderWidth;
				
			// if the headers are visible
			if(DataGridTableStyle.RowHeadersVisible){

				// align to the right
				if(alignToRight){
					// With row headers on, a right-aligned cell is clipped to end two pixels
					// inside the grid width minus the header width.
					if(cellBounds.X+cellBounds.Width> DataGridTableStyle.DataGrid.Width-rowHeaderWidth){
						cellBounds.Width=DataGridTableStyle.DataGrid.Width-rowHeaderWidth-cellBounds.X-2;

					}

				}else{
					if(cellBounds.X< rowHeaderWidth){
						// A left-aligned cell that starts under the row header is moved to start
						// two pixels past it so the header is not painted over.
						cellBounds.X=rowHeaderWidth+2;
					}
				}
			}
			// clip the paint area to the calculated cell size
			g.SetClip(cellBounds);
				
			// Colours are replaced only for non-selected cells outside the parent row, so
			// selection highlighting stays intact.
			if(!current&&!de){

				if(UsingTableStyleColors){
					fore=DataGridTableStyle.ForeColor;
					if(rowNum%2!=0){
						newBack=DataGridTableStyle.AlternatingBackColor;
					}else{
						newBack=DataGridTableStyle.BackColor;
					}

				}else{
					
					newBack=backColor;
					fore=DataGridTableStyle.ForeColor;
					// The whole cell takes BackColor only when FillCellWithBackColor is set;
					// otherwise it keeps the grid's brush colour.
					if(FillCellWithBackColor){
						back=newBack;
					}
				}
			}

			object sourceCurrent=source.List[rowNum];
			object cellValue=GetColumnValueAtRow(source,rowNum);
			CellPaintEventArgs e;
			e= new CellPaintEventArgs(sourceCurrent,cellValue,rowNum,back,fore,newBack,current,de );
				
			OnCellPaint(this, e );
			// The cell fill uses the colour the CellPaint handlers leave in the event args.
			backBrush=new SolidBrush(e.CellBackColor);


			g.FillRectangle(backBrush, bounds);

			foreBrush=new SolidBrush(e.ControlForeColor);
			backBrush=new SolidBrush(e.ControlBackColor);

			if(null!=image){
				// With AlwaysVisible off, or in a hidden parent row, text is drawn instead of the
				// image.
				if (AlwaysVisible){

					if(showImage){

						switch(this.box.SizeMode){
							case PictureBoxSizeMode.StretchImage:
								g.DrawImage(image,rect);
								break;
							case PictureBoxSizeMode.CenterImage:
								// Centering uses integer division, so odd sizes shift the image
								// half a pixel up and left.
								float newx=rect.X+rect.Width/2-image.Width/2;
								float newy=rect.Y+rect.Height/2-image.Height/2;
				
								g.DrawImage(image,newx  ,newy);	

								break;
	
							default:
								g.DrawImage(image,(float)rect.X,(float)rect.Y);	
								break;
						}
						// The clip is reset on each return path so later columns are not clipped
						// to this cell.
						g.ResetClip();
						return;
					}
				}
				// The public ImageIndex is the shared field, so this shows NullText only when the
				// index used for this row is negative.
				if(ImageIndex<0){
					string nullText=NullText;
					g.DrawString(nullText,DataGridTableStyle.DataGrid.Font,foreBrush,rect);
				}else{
					string imgIndex = this.imageIndex.ToString();
					g.DrawString(imgIndex,DataGridTableStyle.DataGrid.Font,foreBrush,rect);
				}
			}else{
				string nullText=NullText;
				g.DrawString(nullText,DataGridTableStyle.DataGrid.Font,foreBrush,rect);
			}
			g.ResetClip();

		}

		#endregion

		#region Host Events

		/// <summary>
		/// Occurs when a cell is clicked.
		/// </summary>
		public event CellClickedEventHandler CellClicked;
		void OnCellClicked(DataRow dataRow,int rowNum,object cellValue){
			CellClickedEventArgs e= new CellClickedEventArgs(dataRow,rowNum,cellValue );
			if(CellClicked!=null){
				CellClicked (this,e);
			}
		}

		/// <summary>
		/// Occurs before a cell is painted
		/// </summary>
		public event CellPaintEventHandler CellPaint;

		void OnCellPaint( object source, CellPaintEventArgs e ){ 
			if(CellPaint!=null){
				CellPaint(this,e);
			}
		}

		/// <summary>
		/// Occurs as a cell is being edited
		/// </summary>
		/// <remarks>You can determine whether or not you can edit a cell
		/// by setting the ReadOnly property of the passed CellEditEventArgs
		/// 
		/// In addition, you can provide notification of the foreground and background colors
		/// of the <b>cell</b> of the cell being edited, and change 
		/// the foreground and background colors of the <b>Control</b> replacing the cell
		/// </remarks>
		public event CellEditEventHandler CellEdit;

		void OnCellEdit( object source, CellEditEventArgs e ){ 
			if(CellEdit!=null){
				CellEdit(this,e);
			}
		}
		#endregion

		#region Delegates
		/// <summary>
		/// Represents the method that will handle the 
		/// CellClicked event of a ImageColumn.
		/// </summary>
		public delegate void CellClickedEventHandler(object source, CellClickedEventArgs e);

		/// <summary>
		/// Represents the method that will handle the 
		/// CellPaint event of a ImageColumn.
		/// </summary>
		public delegate void CellPaintEventHandler(object source, CellPaintEventArgs e);

		/// <summary>
		/// Represents the method that will handle the 
		/// CellEdit event of a ImageColumn.
		/// </summary>
		public delegate void CellEditEventHandler(object source, CellEditEventArgs e);
		#endregion

		#region Events
		private void OnOtherPropertyChanged(object sender,EventArgs e){
			OnOtherPropertyChanged();
		}
		private void OnOtherPropertyChanged(){
			// Executes only at run time.
			if(!this.DesignMode)
			{
				// Repainting needs a table style and its grid; until the column is added this does
				// nothing.
				if(this.DataGridTableStyle != null && this.DataGridTableStyle.DataGrid != null)
				{
					this.DataGridTableStyle.DataGrid.Invalidate();
					// Hiding the box forces the next edit to reposition it with the new settings.
					box.Visible = false;
				}
			}		
			
		}

		#endregion
	}
}
