using System;
using System.Windows.Forms;
using System.Drawing.Design;

namespace Tortevio.ColumnStyles
{
	/// <summary>
	/// This class  copies the combobox class.
	/// </summary>
	internal class DataGridComboBox : System.Windows.Forms.ComboBox
	{
		#region constructor

		/// <summary>
		/// Default Constructor
		/// </summary>
		public DataGridComboBox()
		{
			// AutoCompleter runs on KeyUp rather than KeyDown, so Text already holds the typed
			// character when the match is looked up.
			KeyUp += new KeyEventHandler(AutoCompleter);
		}

		#endregion

		// overrides for any non-standard behavior
		#region overrides
		/// <summary>
		/// Overrides ProcessKeyMessage to capture the TAB key.
		/// </summary>
        /// <param name="m">The Message window.</param>
        protected override bool ProcessKeyMessage(ref Message m)
		{
			// Due to the behavior of combo boxes in a DataGrid, we
			// don't want the TAB key screwing things up.
			if((int)m.WParam == (int)Keys.Tab)
				return true;

			// if we didn't eat the message - we'll shove it on down the ^
			// chain to the super.
			return base.ProcessKeyMessage(ref m);

		}
		#endregion

		// DataGrid accessors
		#region DataGrid
		/// <summary>
		/// Set the DataGrid parent control used 
		/// to get registered TableStyle objects.
		/// </summary>
        /// <param name="parentGrid">The parent DataGrid</param>
        public void SetDataGrid(DataGrid parentGrid)
		{
			// Once parented to the grid, the combo box lives in grid client coordinates and is
			// disposed with the grid.
			this.Parent = parentGrid;
		}
		#endregion

		#region Text


		private bool autoComplete = false;
        /// <summary>
        /// Gets or sets if the combo box auto completes
        /// i.e. changes text to an initial match before completion.
        /// as you type
        /// </summary>
		public bool AutoComplete
		{
			get
			{
				return autoComplete;
			}
			set
			{
				autoComplete = value;
			}
		}

		// implements Character casing
		CharacterCasing characterCasing = CharacterCasing.Normal; 
        /// <summary>
        /// Gets or sets the character casing (Normal, Upper, Lower)
        /// </summary>
		public CharacterCasing CharacterCasing 
		{ 
			get { return characterCasing; }
			set { 
					if(characterCasing != value) { 
						characterCasing = value; 
					} 
					if(!DesignMode) { 
						// Casing is a window style fixed at creation, so a new value only takes
						// effect after the handle is recreated. This is skipped in the designer,
						// and it happens even when the value did not change.
						RecreateHandle(); 
					} 
				} 
		} 

		/// <summary>
		/// Win32 edit casing styles. CreateParams ORs in at most one of them, and Normal adds
		/// neither.
		/// </summary>
		private const int CBS_UPPERCASE = 0x2000; 
		private const int CBS_LOWERCASE = 0x4000; 
        /// <summary>
        /// Gets the creation parameters of the underlying win32 
        /// control.
        /// </summary>
		protected override CreateParams CreateParams 
		{ 
			get { 
					CreateParams cp = base.CreateParams; 
					if(characterCasing == CharacterCasing.Lower) { 
						cp.Style |= CBS_LOWERCASE; 
					} 
					else if(characterCasing == CharacterCasing.Upper) { 
						cp.Style |= CBS_UPPERCASE;
					} 
					return cp; 
				} 
		}
		#endregion

		#region Events
		/// <summary>
		/// Raised when Up or Down is pressed while the list is open, so the host can pick up the
		/// new selection.
		/// </summary>
		internal event EventHandler ItemChanged;

		/// <summary>
		/// We had to implement this function to raise a new event
		/// that will notify the host grid the item was changed.
		/// </summary>
		private void OnItemChanged()
		{
			EventArgs e = new EventArgs();

			if(ItemChanged != null)
				ItemChanged(this,e);
		}

        /// <summary>
        /// Determines whether the specified key is a regular input key 
        /// or a special key that requires preprocessing - 
        /// makes this work in a DataGrid
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
		{
			switch(keyData)
			{
				// Alt+Up and Alt+Down toggle the drop-down. Claiming them as input keys keeps them
				// from being handled as dialog keys.
				case (Keys.Up | Keys.Alt): 
				case (Keys.Down | Keys.Alt): 
					return true;  
				case Keys.Down:
				case Keys.Up:
					// With the list closed, the base class decides and no ItemChanged is raised.
					if(DroppedDown)
					{
						OnItemChanged();
						return true;
					}
					return base.IsInputKey(keyData);
				default:
					return base.IsInputKey(keyData);
			}
		}
 
		#endregion

		#region Autocomplete
		private void AutoCompleter(object sender, KeyEventArgs e)
		{
			if(AutoComplete && DropDownStyle == ComboBoxStyle.DropDown)
			{
				string text = Text;

				// KeyValue is cast to a char. Backspace (8) is a control character and is skipped,
				// so erasing text does not immediately complete it again.
				if(!Char.IsControl((char)e.KeyValue))
				{
					// FindString ignores case and returns the first item that starts with the
					// text, or -1 when none does.
					int index = FindString(Text);
					if(index > -1)
					{
						Text = GetItemText(Items[index]);
						// Selects the completed tail so the next keystroke overwrites it. Example:
						// typing "ap" with item "Apple" sets Text to "Apple" and selects 3
						// characters from index 2.
						Select(text.Length,Text.Length-text.Length);
					}
				}
				
			}
		}
		#endregion
	}
}
