using System;
using System.Windows.Forms;

namespace Tortevio.ColumnStyles
{
	/// <summary>
	/// Event data for a display member that was not found.
	/// </summary>
	public class DisplayMemberNotFoundEventArgs : System.EventArgs
	{
		#region Declarations
		object proposedValue;
		bool cancel;
		#endregion 

		#region Constructor
		/// <summary>
		/// Cancel always starts false. ProposedValue is fixed at construction, and only Cancel can
		/// be changed by a handler.
		/// </summary>
		public DisplayMemberNotFoundEventArgs(object proposedValue)
		{
			this.proposedValue = proposedValue;
			cancel = false;
		}
		#endregion

		#region Properties
		public object ProposedValue
		{
			get{return proposedValue;}
		}

		public bool Cancel
		{
			get{return cancel;}
			set{cancel = value;}
		}
		#endregion 
	}
}
