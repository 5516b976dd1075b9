using System.Windows.Forms;
using System.Drawing.Design;

namespace Tortevio.ColumnStyles
{
	/// <summary>
	/// This class provides a picturebox inside a DataGrid.
	/// </summary>
	internal class DataGridPictureBox : System.Windows.Forms.PictureBox
	{
		#region constructor

		/// <summary>
		/// Default Constructor
		/// </summary>
		public DataGridPictureBox()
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
				// Parenting to the grid makes the picture box a child window of the grid,
				// positioned in grid client coordinates and disposed with it.
				this.Parent = parentGrid;
		}
		#endregion
	}
}
