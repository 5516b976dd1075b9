/*
 * Declares a key-press handler signature that adds an integer MoveKey to the standard sender and
 * key event arguments.
 */
using System.Windows.Forms;
using System.Data.SqlClient;
using QuadaNo;
using System.Data.OleDb;
using QuadaNo.DataGrids ;
using DatasetControler;
using QuadaNo.Container;

namespace QuadaNo.MasterDetailControls
{
	public delegate void grdMasterCol1KeyPressEventHandeler (object sender, System.Windows.Forms.KeyEventArgs e,int MoveKey);
}
