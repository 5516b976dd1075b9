using System;

namespace Tortevio.ColumnStyles
{
	/// <summary>
	/// Summary description for SelectedIndexChangedEventArgs.
	/// </summary>
	public class SelectedIndexChangedEventArgs : EventArgs
	{
		#region Fields (2) 

		private object current;
		private object selectedItem;

		#endregion Fields 

		#region Constructors (1) 

		/// <summary>
		/// Carries the item that was current before the change and the item now selected; both are
		/// stored as given and may be null.
		/// </summary>
		public SelectedIndexChangedEventArgs(object current, object selectedItem)
		{
			this.current = current;
			this.selectedItem = selectedItem;
		}

		#endregion Constructors 

		#region Properties (2) 

		/// <summary>
		/// Gets the current.
		/// </summary>
		/// <value>The current.</value>
		public object Current
		{
			get { return current; }
		}
		/// <summary>
		/// Gets the selected item.
		/// </summary>
		/// <value>The selected item.</value>
		public object SelectedItem
		{
			get { return selectedItem; }
		}

		#endregion Properties 
	}
}
