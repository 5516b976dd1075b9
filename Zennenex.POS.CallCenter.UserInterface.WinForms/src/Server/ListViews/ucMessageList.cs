/*
 * Lists MessageSummary rows and recolours every row each time the base raises ItemsChanged. Rows
 * for messages never tried are Yellow, sent ones LightGreen, and those tried without success
 * OrangeRed. Selection is cleared whenever it changes.
 */
using Zennenex.Infrastructure.UserInterface.WinForms.BaseControls;
using Zennenex.POS.Model.CallCenter;
using System.Windows.Forms;
using System;
using System.Drawing;

namespace Zennenex.POS.CallCenter.UserInterface.WinForms.Server.ListViews
{
    public class ucMessageList : ucBaseGenericEntityList<MessageSummary>
    {
        #region Protected methods

        protected override void SetGridProperties()
        {
            Grid.SelectionChanged += new EventHandler(Grid_SelectionChanged);

            // Subscribing here ties the recolouring to every change of Items, rather than to cell
            // painting.
            ItemsChanged += new EventHandler<EventArgs>(ucMessageList_ItemsChanged);
        }

        protected override void SetGridColumns()
        {
            Columns.Add("ForeignId",
                new DataGridViewTextBoxColumn()
                {
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                    DataPropertyName = "ForeignId",
                    HeaderText = "فاکتور",
                    DefaultCellStyle = new DataGridViewCellStyle(),
                });

            Columns.Add("MessageType",
                new DataGridViewTextBoxColumn()
                {
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                    DataPropertyName = "MessageType",
                    HeaderText = "نوع",
                    DefaultCellStyle = new DataGridViewCellStyle(),
                });

            Columns.Add("CreateTime",
                new DataGridViewTextBoxColumn()
                {
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                    DataPropertyName = "CreateTime",
                    HeaderText = "ساعت",
                    DefaultCellStyle = new DataGridViewCellStyle(),
                });

            Columns.Add("BranchName",
                new DataGridViewTextBoxColumn()
                {
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                    DataPropertyName = "BranchName",
                    HeaderText = "شعبه",
                    DefaultCellStyle= new DataGridViewCellStyle(),
                });
        }

        #endregion

        #region Private methods

        /// <summary>
        /// TryCount is tested first, so an untried message is Yellow whatever IsSentSuccessful
        /// says; TryCount 2 with IsSentSuccessful false gives OrangeRed. The colour is stored on
        /// the row's DefaultCellStyle, so it stays until the next pass.
        /// </summary>
        private void setBackColors()
        {
            // Row i of Grid is taken to be Items[i], so the grid must hold at least Items.Count
            // rows in the same order.
            for (int i = 0; i < Items.Count; i++)
            {
                if (Items[i].TryCount == 0)
                {
                    Grid.Rows[i].DefaultCellStyle.BackColor = Color.Yellow;
                }
                else if (Items[i].IsSentSuccessful)
                {
                    Grid.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                }
                else
                {
                    Grid.Rows[i].DefaultCellStyle.BackColor = Color.OrangeRed;
                }
            }
        }

        #endregion

        #region Event handlers

        private void Grid_SelectionChanged(object sender, EventArgs e)
        {
            Grid.ClearSelection();
        }

        private void ucMessageList_ItemsChanged(object sender, EventArgs e)
        {
            setBackColors();
        }

        #endregion
    }
}
