using System.Windows.Forms;
using System.Drawing.Design;

namespace Tortevio.ColumnStyles
{
	/// <summary>
	/// This class  copies the behavior of the DateTimePicker class
	/// </summary>
	internal class DataGridDateTimePicker : System.Windows.Forms.DateTimePicker
	{
		#region constructor

		/// <summary>
		/// Default Constructor
		/// </summary>
		public DataGridDateTimePicker()
		{

		}

        #endregion

        /// <summary>
        /// Overrides ProcessKeyMessage to capture the TAB key.
        /// This prevents the TAB key from conflicting with the
        /// DataGrid.
        /// </summary>
        /// <param name="m">The Message window.</param>
        protected override bool ProcessKeyMessage(ref Message m)
		{
			// Due to the behavior of tab keys in a DataGrid, we have
			// to eat our tab message; this will keep our DataGrid
			// behaving itself.
			if((int)m.WParam == (int)Keys.Tab)
				return true;

			// if we didn't eat the message - we'll shove it on down the ^
			// chain to the super.
			return base.ProcessKeyMessage(ref m);

		}

		
		// DataGrid accessors
		#region DataGrid
		/// <summary>
		/// Set the DataGrid parent control used 
		/// to get registered TableStyle objects.
		/// </summary>
        /// <param name="parentGrid">The parent DataGrid</param>
        public void SetDataGrid(DataGrid parentGrid)
		{
				// Parenting to the grid places the picker in grid client coordinates and ties its
				// lifetime to the grid.
				this.Parent = parentGrid;
		}
		#endregion

        /// <summary>
        /// Determines whether the specified key is a regular input key 
        /// or a special key that requires preprocessing - 
        /// makes this work in a DataGrid
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
		{
			switch(keyData)
			{
				// Alt+Down and Alt+Up open and close the calendar. Treating them as input keys
				// stops them from being preprocessed as dialog keys.
				case (Keys.Up | Keys.Alt): 
				case (Keys.Down | Keys.Alt): 
					return true;  
				// All other keys, Up and Down included, follow the base DateTimePicker rules.
				default:
					return base.IsInputKey(keyData);
			}
		}
 

	}
}
