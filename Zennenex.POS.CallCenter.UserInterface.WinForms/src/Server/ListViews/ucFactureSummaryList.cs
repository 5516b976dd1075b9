/*
 * Shows FactureSummary rows in a grid and adds a lookup that selects a row by member id. Nine
 * columns are declared for the base list to bind by property name. The two reject columns are
 * created hidden, and SetGridProperties adds no extra grid setup.
 */
using System.Linq;
using Zennenex.Infrastructure.UserInterface.WinForms.BaseControls;
using Zennenex.POS.Model.CallCenter;
using System.Windows.Forms;

namespace Zennenex.POS.CallCenter.UserInterface.WinForms.Server.ListViews
{
    public class ucFactureSummaryList : ucBaseGenericEntityList<FactureSummary>
    {
        #region Protected methods

        protected override void SetGridProperties()
        {

        }

        protected override void SetGridColumns()
        {
            // AllCells sizes a column to its widest content; only the Member column uses Fill and
            // takes the width left over.
            Columns.Add("Id",
                new DataGridViewTextBoxColumn()
                {
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                    DataPropertyName = "Id",
                    HeaderText = "کد",
                    DefaultCellStyle = new DataGridViewCellStyle(),
                });

            Columns.Add("Time",
                new DataGridViewTextBoxColumn()
                {
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                    DataPropertyName = "Time",
                    HeaderText = "ساعت",
                    DefaultCellStyle = new DataGridViewCellStyle(),
                });

            Columns.Add("UserName",
                new DataGridViewTextBoxColumn()
                {
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                    DataPropertyName = "UserName",
                    HeaderText = "کاربر",
                    DefaultCellStyle = new DataGridViewCellStyle(),
                });

            Columns.Add("Version",
                new DataGridViewTextBoxColumn()
                {
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                    DataPropertyName = "Version",
                    HeaderText = "نوع",
                    DefaultCellStyle = new DataGridViewCellStyle(),
                });

            Columns.Add("Member",
                new DataGridViewTextBoxColumn()
                {
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,

                    DataPropertyName = "Member",
                    HeaderText = "اشتراک",

                    DefaultCellStyle = new DataGridViewCellStyle(),
                });

            Columns.Add("RegionName",
                new DataGridViewTextBoxColumn()
                {
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                    DataPropertyName = "RegionName",
                    HeaderText = "منطقه",
                    DefaultCellStyle = new DataGridViewCellStyle(),
                });

            Columns.Add("BranchName",
                new DataGridViewTextBoxColumn()
                {
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                    DataPropertyName = "BranchName",
                    HeaderText = "شعبه",
                    DefaultCellStyle = new DataGridViewCellStyle(),
                });

            // Hidden columns are still created and bound, so their values are present but not
            // shown.
            Columns.Add("RejectReasonName",
                new DataGridViewTextBoxColumn()
                {
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                    DataPropertyName = "RejectReasonName",
                    HeaderText = "دلیل برگشت",
                    DefaultCellStyle = new DataGridViewCellStyle(),
                    Visible = false,
                });

            Columns.Add("RejectDescription",
                new DataGridViewTextBoxColumn()
                {
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                    DataPropertyName = "RejectDescription",
                    HeaderText = "توضیحات",
                    DefaultCellStyle = new DataGridViewCellStyle(),
                    Visible = false,
                });
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Scans Items in order and selects the first row whose MemberId matches. For MemberIds 7,
        /// 12 and 12 with memberId 12, the second row is selected; with memberId 5 nothing matches
        /// and the current selection is left as it was.
        /// </summary>
        public void SearchMember(int memberId)
        {
            var bannedMember = Items.Where(f => f.MemberId == memberId).FirstOrDefault();

            if (bannedMember != null)
                SelectedItem = bannedMember;
        }

        #endregion
    }
}
