namespace QuadaNo.DataGrids
{
	/// <summary>
	/// Summary description for DataGridWithCombo.
	/// </summary>
	public class DataGridWithCombo : System.Windows.Forms.DataGrid
	{
		/// <summary>
		/// Adds nothing to DataGrid yet.
		/// </summary>
		public DataGridWithCombo()
		{
		}


	}
}
