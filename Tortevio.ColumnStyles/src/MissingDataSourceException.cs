/*
 * Exception raised when a column needs a data source that was not set. The parameterless
 * constructor supplies a default message naming ComboBoxColumn.
 */
using System;

namespace Tortevio.ColumnStyles
{
	/// <summary>
	/// Summary description for MissingDataSourceException.
	/// </summary>
	public class MissingDataSourceException : System.SystemException {

		public MissingDataSourceException() : this("Tortevio.ColumnStyles.ComboBoxColumn requires the DataSource property to be set to a valid datasource") {
		}
		public MissingDataSourceException(string message) : base(message) {
		}
	}
}
