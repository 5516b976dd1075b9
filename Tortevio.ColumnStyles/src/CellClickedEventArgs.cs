/*
 * Carries what a click on a ButtonColumn button refers to: the DataRow, the grid row index and any
 * list item that is not a DataRowView, so CellClicked handlers can find the pressed cell.
 */
using System;
using System.Data;


namespace Tortevio.ColumnStyles
{
	/// <summary>
	/// Custom EventArgs class for the clicking events
	/// </summary>
	public class CellClickedEventArgs : EventArgs
	{

		private DataRow row;
		private int		rowID;
		private Object customObject;

		public CellClickedEventArgs(DataRow row, int rowID)
		{
			this.row = row;
			this.rowID=rowID;
			customObject=null;
		}

		/// <summary>
		/// ButtonColumn passes a null row when the edited item is not a DataRowView, and that item
		/// arrives here as customObject.
		/// </summary>
		public CellClickedEventArgs(DataRow row, int rowID,Object customObject)
		{
			this.row=row;
			this.rowID=rowID;
			this.customObject=customObject;
		}


		public DataRow Row
		{
			get
			{
				return row;
			}
		}

		public int RowID
		{
			get
			{
				return rowID;
			}
		}

		public Object CustomObject
		{
			get
			{
				return customObject;
			}
		}
	}
}
