/*
 * Declares the two columns, Id and Name, that the generic entity list shows for
 * CallCenterRejectReason. SetGridProperties adds nothing, so the grid keeps the base behaviour,
 * including its selection.
 */
using Zennenex.Infrastructure.UserInterface.WinForms.BaseControls;
using Zennenex.POS.Model.CallCenter;
using System.Windows.Forms;

namespace Zennenex.POS.CallCenter.UserInterface.WinForms.Server.ListViews
{
    public class ucRejectReasonList : ucBaseGenericEntityList<CallCenterRejectReason>
    {
        #region Protected methods

        protected override void SetGridProperties()
        {

        }

        protected override void SetGridColumns()
        {
            Columns.Add("Id",
                new DataGridViewTextBoxColumn()
                {
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                    DataPropertyName = "Id",
                    HeaderText = "کد",
                    DefaultCellStyle = new DataGridViewCellStyle(),
                });

            // Name uses Fill so it takes whatever width Id leaves.
            Columns.Add("Name",
                new DataGridViewTextBoxColumn()
                {
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,

                    DataPropertyName = "Name",
                    HeaderText = "نام",

                    DefaultCellStyle = new DataGridViewCellStyle(),
                });
        }

        #endregion
    }
}
