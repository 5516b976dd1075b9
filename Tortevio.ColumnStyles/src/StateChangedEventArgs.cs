/*
 * Carries a DataRow with a row ID, old and new values and a caller-supplied object as an
 * EventArgs. All fields are set once in the constructor and are exposed only through read-only
 * properties.
 */
using System;
using System.Data;

namespace Tortevio.ColumnStyles
{
	public class StateChangedEventArgs : EventArgs
	{
		private DataRow row;
		private int rowID;
		private object oldValue;
		private object newValue;
		private object customObject;

		public StateChangedEventArgs(DataRow row, int rowID, object oldValue,
			object newValue, object customObject )
		{
			this.row = row;
			this.rowID = rowID;
			this.oldValue = oldValue;
			this.newValue = newValue;
			this.customObject = customObject;
		}

		public DataRow Row{get{return this.row;}}
		public int RowID{get{return this.rowID;}}
		public object OldValue{get{return this.oldValue;}}
		public object NewValue{get{return this.newValue;}}
		public object CustomObject{get{return this.customObject;}}
	}
}
