/*
 * Two control subclasses that keep arrow and Alt-arrow keys for themselves, swallow Tab key
 * messages, and can be placed inside a DataGrid through SetDataGrid. The combo box also forces
 * upper or lower case through native window styles, which are read only when its handle is
 * created. It can also complete typed text from its item list when a key is released. It raises
 * ItemChanged when Up or Down is pressed while its list is open.
 */
using System;
using System.Windows.Forms;

namespace Tortevio.ColumnStyles
{
	internal class MyComboBox:ComboBox
	{
		/// <summary>
		/// Native combo box style bits, OR-ed into CreateParams.Style to force the edit text into
		/// one case.
		/// </summary>
		private const int CBS_UPPERCASE = 0x2000;
		private const int CBS_LOWERCASE = 0x4000;

		private bool m_bAutoComplete;
		private CharacterCasing m_CharacterCasing;
        
		internal event EventHandler ItemChanged;

		public MyComboBox()
		{
			m_bAutoComplete=false;
			m_CharacterCasing = CharacterCasing.Normal;
			this.KeyUp += new KeyEventHandler(this.AutoCompleter);
		}

		public bool AutoComplete
		{
			get 
			{
				return m_bAutoComplete;
			}
			set
			{
				m_bAutoComplete = value;
			}
		}

		public CharacterCasing CharacterCasing
		{
			get
			{
				return m_CharacterCasing;
			}
			set
			{
				if(this.m_CharacterCasing != value)
				{
					this.m_CharacterCasing = value;
				}
				// The handle is rebuilt even when the value is unchanged, because CreateParams is
				// read only when a handle is created; in design mode no rebuild is done.
				if(!this.DesignMode)
				{
					base.RecreateHandle();
				}
			}
		}

		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams createParams = base.CreateParams;
				if (m_CharacterCasing == CharacterCasing.Lower)
				{
					createParams.Style |= CBS_LOWERCASE;
				}
				else if (m_CharacterCasing == CharacterCasing.Upper)
				{
					createParams.Style |= CBS_UPPERCASE;
				}
				return createParams;
			}
		}

		private void AutoCompleter(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Completion runs only when it is enabled and the style is DropDown, where the text is
			// typeable and a list is also shown.
			if (!m_bAutoComplete || DropDownStyle != ComboBoxStyle.DropDown )
				return;

			string prespecifiedText;
			prespecifiedText=this.Text;

			if (Char.IsControl((char)e.KeyValue)) return;

			// Example: typing "ap" with an item "apple" matches it by prefix, sets Text to "apple"
			// and selects the three characters "ple" from index 2, so further typing replaces the
			// completed tail.
			int index = this.FindString(this.Text);
			if (index > -1)
			{
				this.Text = this.GetItemText(this.Items[index]);
				this.Select(prespecifiedText.Length, this.Text.Length - prespecifiedText.Length);
			}
		}

        
		protected override bool IsInputKey(Keys keyData)
		{
			switch(keyData)
			{
				case Keys.Up:
				case Keys.Down:
					// With the list open, Up and Down are claimed as input keys and also raise
					// ItemChanged.
					if (DroppedDown)
					{
						this.OnItemChanged();
						return true;
					}
					else
					{
						return base.IsInputKey(keyData);
					}

				case Keys.Alt|Keys.Right:
					return base.IsInputKey(keyData);

				// Alt+Down and Alt+Up are always claimed as input keys.
				case Keys.Alt|Keys.Down:
				case Keys.Alt|Keys.Up:
					return true;

				default:
					return base.IsInputKey(keyData);
			}
		}

		private void OnItemChanged()
		{
			EventArgs e = new EventArgs();
			if (ItemChanged != null)
			{
				ItemChanged(this,e);
			}
		}

		/// <summary>
		/// Returns true only for messages whose WParam equals the Tab key code, which stops them
		/// here. Every other key message is passed to the base method.
		/// </summary>
		protected override bool ProcessKeyMessage(ref Message m)
		{
			if ((int)m.WParam == (int)Keys.Tab)
			{
				return true;
			}
			else
			{
				return base.ProcessKeyMessage(ref m);
			}
		}

        /// <summary>
        /// Setting Parent places the control in the given grid's control collection.
        /// </summary>
        public void SetDataGrid(DataGrid parentGrid)
        {
            this.Parent=parentGrid;
        }

    }
}

	namespace Tortevio.ColumnStyles
{

	internal class MyDateTimePicker:DateTimePicker
	{
		public MyDateTimePicker()
		{
		}

		//This method is called when a key state changes (Modifier and WM_KEYDOWN/WM_CHAR).
		//Return true to specify that the key is an input key, and should be processed 
		//directly by the control
		protected override bool IsInputKey(Keys keyData)
		{
			switch(keyData)
			{
				case Keys.Left:
				case Keys.Right:
				case Keys.Up:
				case Keys.Down:
					return base.IsInputKey(keyData);

				case Keys.Alt|Keys.Right:
					return base.IsInputKey(keyData);

				// Alt+Down and Alt+Up are always claimed as input keys, as in the combo box.
				case Keys.Alt|Keys.Down:
				case Keys.Alt|Keys.Up:
					return true;

				default:
					return base.IsInputKey(keyData);
			}
		}

		protected override bool ProcessKeyMessage(ref Message m)
		{
			// Any key message whose WParam is the Tab code returns true, marking it handled so the
			// base processing is skipped.
			if ((int)m.WParam == (int)Keys.Tab)
			{
				return true;
			}
			else
			{
				return base.ProcessKeyMessage(ref m);
			}
		}

		public void SetDataGrid(DataGrid parentGrid)
		{
			this.Parent=parentGrid;
		}


	}
}
