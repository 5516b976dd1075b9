/*
 * Supplies edit controls for data grid cells: text boxes, a label that reports a space bar press,
 * and numeric and list spinners. Each one swallows the Tab key so its key handling never acts on
 * Tab itself. The spinners step on mouse wheel and arrow keys. The grid is attached as the parent
 * through SetDataGrid.
 */
using System;
using System.Security.Permissions;
using System.Windows.Forms;
using Tortevio.ColumnStyles;

namespace Tortevio.ColumnStyles {
	internal class ALVIRIOTextBox : TextBox{
		public ALVIRIOTextBox() : base(){
		}
	    protected override bool ProcessKeyMessage(ref Message m) {
		    int keyValue = (int) m.WParam;
		    // Returning true marks the Tab key as handled, so the text box never acts on it.
		    if (keyValue == 9) return true;
		    return base.ProcessKeyMessage (ref m);
	    }
		public void SetDataGrid(DataGrid parentGrid) {	
			this.Parent=parentGrid;
		}
    }
	
	internal class ALVIRIOMemoTextBox : System.Windows.Forms.TextBox{
		public ALVIRIOMemoTextBox() : base(){
		}
	    protected override bool ProcessKeyMessage(ref Message m) {
		    int keyValue = (int) m.WParam;
		    if (keyValue == 9) return true;
		    // Returning false skips the base routing that would let the parent grid preview Enter,
		    // so the window procedure receives it and the multiline box can insert a new line.
		    if (keyValue == 13 && AcceptsReturn) return false;
		    return base.ProcessKeyMessage (ref m);
	    }
		public void SetDataGrid(DataGrid parentGrid) {	
			this.Parent=parentGrid;
		}
    }
	
	internal class ALVIRIOLabel : System.Windows.Forms.Label{
		public ALVIRIOLabel() : base(){
			// A plain Label cannot take focus, so without this style it would never get the key
			// messages handled below.
			SetStyle(ControlStyles.Selectable, true);
		}
		protected override bool ProcessKeyMessage(ref Message m) {
		    int keyValue = (int) m.WParam;
			// 0x102 is WM_CHAR, so the event fires once per typed space and not again on key down
			// and key up.
			if (keyValue == 32 & m.Msg == 0x102) {
				OnSpaceBarPressed();
				return true;
			}
			if (keyValue==9) return true;
		    return base.ProcessKeyMessage (ref m);
	    }
		
		internal delegate void SpaceBarPressedEventHandler(object source, System.EventArgs e);

		private SpaceBarPressedEventHandler SpaceBarPressedEvent;
		
		internal event SpaceBarPressedEventHandler SpaceBarPressed {
			// Handlers are chained with Delegate.Combine; OnSpaceBarPressed calls them all in
			// turn.
			add {SpaceBarPressedEvent = (SpaceBarPressedEventHandler) System.Delegate.Combine(SpaceBarPressedEvent, value);}
			remove {SpaceBarPressedEvent = (SpaceBarPressedEventHandler) System.Delegate.Remove(SpaceBarPressedEvent, value);}
		}
		
		private void OnSpaceBarPressed() {
			EventArgs e = new EventArgs();
			if (SpaceBarPressedEvent != null) SpaceBarPressedEvent(this, e);
		}
		
		public void SetDataGrid(DataGrid parentGrid) {	
			this.Parent=parentGrid;
		}
    }
	
	internal class ALVIRIONumericUpDown : System.Windows.Forms.NumericUpDown{
		public ALVIRIONumericUpDown () : base(){
			SetStyle(ControlStyles.UserPaint, true);
		}
	    protected override void WndProc (ref Message m ) {
		    // 522 is WM_MOUSEWHEEL, whose signed wheel delta sits in the high word of WParam; a
		    // delta of 120 gives 0x00780000, which is positive and steps up, while -120 sets the
		    // sign bit, giving a negative number that steps down.
		    if (m.Msg == 522){
				if (((int)m.WParam.ToInt64()) > 0 ){
					UpButton();
				} else {
					DownButton();
				}
				// The wheel message is not passed to the base window procedure.
				m.Result = IntPtr.Zero;
		    }
		    else
		    {
				base.WndProc(ref m);
		    }
	    }
	    protected override bool ProcessKeyMessage(ref Message m) {
		    int keyValue = (int) m.WParam;
		    if (keyValue == 9) return true;
		    return base.ProcessKeyMessage (ref m);
	    }

        protected override bool ProcessKeyPreview(ref Message m) {
		    int keyValue = (int) m.WParam;
		    switch (keyValue) {
			    case 9:
				    return true;
			    case 38:
				    // 38 and 40 are the Up and Down arrow keys; only WM_KEYDOWN (0x100) steps the
				    // value, so holding the key repeats while key up does nothing.
				    if (InterceptArrowKeys && m.Msg == 0x100){ //makes sure it is a Key Down event
					    UpButton();
					    return true;
				    }
				    break;
			    case 40:
				    if (InterceptArrowKeys && m.Msg == 0x100){
					    DownButton();
					    return true;
				    }
				    break;
		    }
		    return base.ProcessKeyPreview (ref m);
	    }
		public void SetDataGrid(DataGrid parentGrid) {	
			this.Parent=parentGrid;
		}
	}
	
	
	internal class ALVIRIODomainUpDown : System.Windows.Forms.DomainUpDown{
		public ALVIRIODomainUpDown () : base(){
			
		}
	    protected override void WndProc (ref Message m ) {
		    // Same wheel handling as the numeric spinner: a positive delta moves up the list,
		    // otherwise down.
		    if (m.Msg == 522){
				if (((int)m.WParam.ToInt64()) > 0 ){
					UpButton();
				} else {
					DownButton();
				}
				m.Result = IntPtr.Zero;
		    }
		    else
		    {
				base.WndProc(ref m);
		    }
	    }
	    protected override bool ProcessKeyMessage(ref Message m) {
		    int keyValue = (int) m.WParam;
		    if (keyValue == 9) return true;
		    return base.ProcessKeyMessage (ref m);
	    }

        protected override bool ProcessKeyPreview(ref Message m) {
		    int keyValue = (int) m.WParam;
		    switch (keyValue) {
			    case 9:
				    return true;
			    case 38:
				    // Arrow keys move through the list only on key down and only when
				    // InterceptArrowKeys is set.
				    if (InterceptArrowKeys && m.Msg == 0x100){ //makes sure it is a Key Down event
					    UpButton();
					    return true;
				    }
				    break;
			    case 40:
				    if (InterceptArrowKeys && m.Msg == 0x100){
					    DownButton();
					    return true;
				    }
				    break;
		    }
		    return base.ProcessKeyPreview (ref m);
	    }
		/// <summary>
		/// Making the grid the parent places the control inside the grid's own control collection.
		/// </summary>
		public void SetDataGrid(DataGrid parentGrid) {	
			this.Parent=parentGrid;
		}
	}
}
