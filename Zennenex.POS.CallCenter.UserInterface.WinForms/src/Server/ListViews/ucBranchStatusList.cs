/*
 * Shows branch statuses in a grid that keeps itself current while the control lives. On Load two
 * WinForms timers start. Every 15 s a BackgroundWorker calls the service's RefreshStatuses off the
 * UI thread and then copies its BranchStatuses into Items. Every 1 s Items is copied again from
 * the same collection without calling the service. Each cell is coloured by its row's
 * ElapsedSecconds, selection is cleared as soon as it appears, and on Disposed the timers are
 * unhooked and disposed.
 */
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using Zennenex.POS.Model.CallCenter;
using Zennenex.POS.CallCenter.Business.Shared.Server;
using Zennenex.Infrastructure.DependencyInjection;
using System.Windows.Forms;
using Zennenex.Infrastructure.UserInterface.WinForms.BaseControls;
using System.Drawing;

namespace Zennenex.POS.CallCenter.UserInterface.WinForms.Server.ListViews
{
    public class ucBranchStatusList :
        ucBaseGenericEntityList<BranchStatus>
    {
        /// <summary>
        /// Resolved once in the constructor and read by both refresh paths; it stays null when the
        /// control is built by the designer.
        /// </summary>
        private IBranchStatusService _service;
        private Timer _tmrRefreshStatuses;
        private Timer _tmrRefreshUI;

        public ucBranchStatusList()
        {
            // DesignMode is not yet set while the constructor runs, so the LicenseManager check
            // below is what stops the designer from resolving the service and creating timers.
            if (DesignMode)
                return;

            if (System.ComponentModel.LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;

            _service = Controller.GetService<IBranchStatusService>();

            // Timers are created disabled; load attaches their handlers and starts them.
            _tmrRefreshStatuses = new Timer() { Interval = 15000, };
            _tmrRefreshUI = new Timer() { Interval = 1000, };

            this.Load += new EventHandler(ucBranchStatusList_Load);
            this.Disposed += new EventHandler(ucBranchStatusList_Disposed);
        }

        #region Protected methods

        protected override void SetGridProperties()
        {
            // CellFormatting fires for every painted cell, so each cell in a row takes the colour
            // chosen for that row.
            Grid.CellFormatting += new DataGridViewCellFormattingEventHandler(Grid_CellFormatting);

            // Clearing on every change means no row stays selected.
            Grid.SelectionChanged += new EventHandler(Grid_SelectionChanged);
        }

        protected override void SetGridColumns()
        {
            // Columns bind by DataPropertyName to BranchStatus properties; only Name fills the
            // remaining width.
            Columns.Add("Id",
                new DataGridViewTextBoxColumn()
                {
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                    DataPropertyName = "Id",
                    HeaderText = "کد",
                    DefaultCellStyle = new DataGridViewCellStyle(),
                });

            Columns.Add("Name",
                new DataGridViewTextBoxColumn()
                {
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,

                    DataPropertyName = "Name",
                    HeaderText = "نام",

                    DefaultCellStyle = new DataGridViewCellStyle(),
                });

            Columns.Add("ElapsedTimeAfterLastSuccessfullConnection",
                new DataGridViewTextBoxColumn()
                {
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,

                    DataPropertyName = "ElapsedTimeAfterLastSuccessfullConnection",
                    HeaderText = "آخرین دسترسی",

                    DefaultCellStyle = new DataGridViewCellStyle(),
                });
        }

        #endregion

        #region Private methods

        private void load()
        {
            _tmrRefreshStatuses.Tick += new EventHandler(_tmrRefreshStatuses_Tick);
            _tmrRefreshStatuses.Enabled = true;

            _tmrRefreshUI.Tick += new EventHandler(_tmrRefreshUI_Tick);
            _tmrRefreshUI.Enabled = true;

            // Refreshes at once so the grid fills without waiting for the first 15 s tick.
            refreshStatuses();
        }

        private void refreshStatuses()
        {

            // A new worker per call: DoWork runs on a pool thread, and RunWorkerCompleted comes
            // back on the thread that started it, so refreshUI replaces Items on the UI thread.
            BackgroundWorker bgw = new BackgroundWorker();
            bgw.DoWork += new DoWorkEventHandler((sender, e) =>
            {
                _service.RefreshStatuses();
            });
            bgw.RunWorkerCompleted += new RunWorkerCompletedEventHandler((sender, e) =>
            {
                refreshUI();
            });
            bgw.RunWorkerAsync();
        }

        private void refreshUI()
        {
            base.Items = new ObservableCollection<BranchStatus>(_service.BranchStatuses);
        }

        private void formatGridCell(DataGridViewCellFormattingEventArgs e)
        {
            // With 15 as the cut-off, a row at 16 s turns OrangeRed and a row at 15 s or less is
            // LightGreen; e.RowIndex indexes Items, so grid rows must follow Items order.
            if (Items[e.RowIndex].ElapsedSecconds > 15)
                e.CellStyle.BackColor = Color.OrangeRed;
            else
                e.CellStyle.BackColor = Color.LightGreen;
        }

        private void disposeTimers()
        {
            // The null checks cover the designer case, where the constructor returned before
            // creating the timers.
            if (_tmrRefreshStatuses != null)
            {
                // Removing works with a new delegate because delegates compare equal by target and
                // method.
                _tmrRefreshStatuses.Tick -= new EventHandler(_tmrRefreshStatuses_Tick);
                _tmrRefreshStatuses.Stop();
                _tmrRefreshStatuses.Enabled = false;
                _tmrRefreshStatuses.Dispose();
            }

            if (_tmrRefreshUI != null)
            {
                _tmrRefreshUI.Tick -= new EventHandler(_tmrRefreshUI_Tick);
                _tmrRefreshUI.Stop();
                _tmrRefreshUI.Enabled = false;
                _tmrRefreshUI.Dispose();
            }
        }

        #endregion

        #region Event handlers

        private void ucBranchStatusList_Load(object sender, EventArgs e)
        {
            load();
        }

        private void Grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            formatGridCell(e);
        }

        private void Grid_SelectionChanged(object sender, EventArgs e)
        {
            Grid.ClearSelection();
        }

        private void _tmrRefreshStatuses_Tick(object sender, EventArgs e)
        {
            refreshStatuses();
        }

        private void _tmrRefreshUI_Tick(object sender, EventArgs e)
        {
            refreshUI();
        }

        private void ucBranchStatusList_Disposed(object sender, EventArgs e)
        {
            disposeTimers();
        }

        #endregion
    }
}
