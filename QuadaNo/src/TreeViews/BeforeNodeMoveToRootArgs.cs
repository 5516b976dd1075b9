using System;

namespace QuadaNo.TreeViews
{
	public class BeforeNodeMoveToRootArgs : EventArgs
	{
		/// <summary>
		/// Public field, so a handler can set it on the shared args.
		/// </summary>
		public bool Cancel;
		public TreeNodeWithID Node;
	}
}
