// Stands in for the outside grid library's Tortevio.EasyDataGrid and EasyTableStyle, not served: the
// standard WinForms DataGrid and DataGridTableStyle they extend.
namespace Tortevio
{
    public class EasyDataGrid : System.Windows.Forms.DataGrid
    {
    }

    public class EasyTableStyle : System.Windows.Forms.DataGridTableStyle
    {
    }
}
