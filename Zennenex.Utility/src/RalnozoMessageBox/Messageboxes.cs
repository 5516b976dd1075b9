/*
 * Shows a modal error dialog titled with the given title, whose text is the message, then a blank
 * line, then the detail.
 */
using System.Windows.Forms;


namespace Zennenex.Utility.RalnozoMessageBox
{
    public class Messageboxes
    {
        public static void ErrorMessageBox(string Title, string Message, string Detail, bool ShutDown = false, bool MustRestart = false)
        {
            MessageBox.Show(Message + "\r\n \r\n" + Detail, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }


    }
}
