using System;

namespace Tortevio.ColumnStyles
{
	/// <summary>
	/// Summary description for ListFilterEventArgs.
	/// </summary>
	public class ListFilterEventArgs:EventArgs {
		/// <summary>
		/// Holds the row, its position in the list and the data source for a list filter callback;
		/// only DataSource can be replaced by a handler.
		/// </summary>
		private int rowID;
		private object row;
		private object dataSource;

		public ListFilterEventArgs(object row, int rowID, object dataSource) {
			this.row = row;
			this.rowID=rowID;
			this.dataSource = dataSource;
		}
		public object Row {
			get {return row;}
		}
		public int Position {
			get {return rowID;}
		}
		/// <summary>
		/// Gets or sets the DataSource object
		/// </summary>
		public object DataSource {
			get {return dataSource;}
			set {dataSource = value;}
		}
	}
}
