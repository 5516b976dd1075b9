/*
 * Declares handler signatures for tree node delete, add, move-to-root and drop events, each taking
 * the sender and an argument object.
 */
namespace QuadaNo.TreeViews
{
	/// <summary>
	/// Summary description for Delegates.
	/// </summary>
	public delegate void BeforeDeleteNodeHandler(object sender, BeforeDeleteNodeArgs e);
	public delegate void AfterDeleteNodeEventHandler(object sender, NodeEventArgs e);
	public delegate void AfterAddNewNodeHandler(object sender, AfterAddNewNodeArgs e);
	public delegate void BeforeNodeMoveToRootHandler(object sender, BeforeNodeMoveToRootArgs e);
	public delegate void AfterNodeMoveToRootHandler(object sender, AfterNodeMoveToRootArgs e);
	/// <summary>
	/// The drop-over arguments carry a Cancel flag plus the source and target nodes.
	/// </summary>
	public delegate void BeforeNodeDropOverEventHandler(object sender, BeforeNodeDropOverEventArgs e);
	public delegate void AfterNodeDropedEventHandler(object sender, NodeEventArgs e);
}
