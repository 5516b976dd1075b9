using System;

namespace QuadaNo.DataGrids
{
	/// <summary>
	/// Summary description for delegates.
	/// </summary>
	public delegate void XmlSchemaFileNotFindEventHandeler(object sender, System.EventArgs e);
}
