/*
 * Shows pending add, edit and delete requests in three touch-screen selectors, refreshed from the
 * pending request service on load, every REFRESH_INTERVAL and after each accept or reject. Picking
 * an item in one selector clears the other two and shows that request's facture data, as one view
 * or an old/new pair. The accept and reject buttons act on that request through the service, and
 * the control then reloads the lists. Reloading keeps the chosen request selected if any list
 * still holds it; otherwise the view and the buttons are cleared. Other code can listen for
 * accepted requests and for every reload through the public events.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.Infrastructure.UserInterface.WinForms;
using Zennenex.Infrastructure.UserInterface.WinForms.BaseControls;
using Zennenex.POS.CallCenter.Business.Shared.Client;
using Zennenex.POS.Model.CallCenter;
using Zennenex.POS.CallCenter.UserInterface.WinForms.Client.Forms;
using Zennenex.Utility.Extenstion;

#endregion

namespace Zennenex.POS.CallCenter.UserInterface.WinForms.Client.UserControls
{
    public partial class ucPendingRequests : UserControl
    {
        #region Private Static Fields

        /// <summary>
        /// Fifteen seconds, in milliseconds, between automatic reloads.
        /// </summary>
        private const int REFRESH_INTERVAL = 15 * 1000;

        #endregion

        #region Private Fields

        private IPendingRequestService _requestService;
        /// <summary>
        /// The request whose facture is shown and that the buttons act on; null when nothing is
        /// selected.
        /// </summary>
        private PendingRequest _currentRequest;
        private System.Windows.Forms.Timer _refreshTimer;

        #endregion

        #region Events

        /// <summary>
        /// Raised after an accepted request, carrying the facture id the service returned.
        /// </summary>
        public event EventHandler<PendingRequestEventArgs> FactureAdded;
        public event EventHandler<PendingRequestEventArgs> FactureEdited;
        public event EventHandler<PendingRequestEventArgs> FactureDeleted;
        /// <summary>
        /// Raised at the end of every reload, whether from load, timer, accept or reject.
        /// </summary>
        public event EventHandler<EventArgs> RequestsUpdated;

        #endregion

        #region Properties

        public int PendingRequestsCount
        {
            get
            {
                // A null item list counts as zero, so 2 added, a null edited list and 1 deleted
                // give 3.
                return (ucAddedRequests.Items == null ? 0 : ucAddedRequests.Items.Count) +
                    (ucEditedRequests.Items == null ? 0 : ucEditedRequests.Items.Count) +
                    (ucDeletedRequests.Items == null ? 0 : ucDeletedRequests.Items.Count);
            }
        }

        #endregion

        #region Constructor

        public ucPendingRequests()
        {
            InitializeComponent();

            Disposed += ucPendingRequests_Disposed;

            // These row, column and orientation values replace the ones set in
            // InitializeComponent; each tile shows member, region and comma-delimited price on
            // three lines.
            ucAddedRequests.RowCount = 2;
            ucAddedRequests.ColumnCount = 3;
            ucAddedRequests.Orientation = Orientation.Horizontal;
            ucAddedRequests.SetHandler(new GeneralTouchScreenItemSelectorHandler<PendingRequest>(
                (r) => string.Format("{0}{1}{2}{3}{4}", r.Member, Environment.NewLine, r.Region, Environment.NewLine, r.Price.ToCommaDelimited())
            ));

            ucEditedRequests.RowCount = 2;
            ucEditedRequests.ColumnCount = 3;
            ucEditedRequests.Orientation = Orientation.Horizontal;
            ucEditedRequests.SetHandler(new GeneralTouchScreenItemSelectorHandler<PendingRequest>(
                (r) => string.Format("{0}{1}{2}{3}{4}", r.Member, Environment.NewLine, r.Region, Environment.NewLine, r.Price.ToCommaDelimited())
            ));

            ucDeletedRequests.RowCount = 2;
            ucDeletedRequests.ColumnCount = 3;
            ucDeletedRequests.Orientation = Orientation.Horizontal;
            ucDeletedRequests.SetHandler(new GeneralTouchScreenItemSelectorHandler<PendingRequest>(
                (r) => string.Format("{0}{1}{2}{3}{4}", r.Member, Environment.NewLine, r.Region, Environment.NewLine, r.Price.ToCommaDelimited())
            ));

            ucAddedRequests.ItemLeftClick += ucAddedRequests_ItemLeftClick;
            ucEditedRequests.ItemLeftClick += ucEditedRequests_ItemLeftClick;
            ucDeletedRequests.ItemLeftClick += ucDeletedRequests_ItemLeftClick;

            // The timer starts before the design-time checks, so it also runs when no service is
            // set; the tick handler returns early in that case.
            _refreshTimer = new System.Windows.Forms.Timer() {Enabled = true, Interval = REFRESH_INTERVAL};
            _refreshTimer.Tick += _refreshTimer_Tick;
            _refreshTimer.Start();

            // Both checks return before the service lookup, leaving _requestService null when the
            // control is hosted in the designer.
            if (DesignMode) return;
            if (System.ComponentModel.LicenseManager.UsageMode == LicenseUsageMode.Designtime) return;

            _requestService = Controller.GetService<IPendingRequestService>();
        }

        #endregion

        #region Event Handlers

        #region Control Event Handling

        private void ucPendingRequests_Load(object sender, EventArgs e)
        {
            loadRequests();
        }

        /// <summary>
        /// Stops and disposes the timer so that no tick reaches loadRequests after the control is
        /// gone.
        /// </summary>
        private void ucPendingRequests_Disposed(object sender, EventArgs e)
        {
            _refreshTimer.Stop();
            _refreshTimer.Enabled = false;
            _refreshTimer.Dispose();
        }

        /// <summary>
        /// All three left-click handlers take the first selected item as the current request and
        /// clear the other two selectors, so at most one item is selected across the three lists.
        /// </summary>
        private void ucDeletedRequests_ItemLeftClick(object sender, TouchScreenItemSelectorEventArgs<PendingRequest> e)
        {
            _currentRequest = ucDeletedRequests.SelectedItems[0];
            ucAddedRequests.SelectedItems = new List<PendingRequest>();
            ucEditedRequests.SelectedItems = new List<PendingRequest>();
            showCurrentRequest();
        }

        private void ucEditedRequests_ItemLeftClick(object sender, TouchScreenItemSelectorEventArgs<PendingRequest> e)
        {
            _currentRequest = ucEditedRequests.SelectedItems[0];
            ucAddedRequests.SelectedItems = new List<PendingRequest>();
            ucDeletedRequests.SelectedItems = new List<PendingRequest>();
            showCurrentRequest();
        }

        private void ucAddedRequests_ItemLeftClick(object sender, TouchScreenItemSelectorEventArgs<PendingRequest> e)
        {
            _currentRequest = ucAddedRequests.SelectedItems[0];
            ucEditedRequests.SelectedItems = new List<PendingRequest>();
            ucDeletedRequests.SelectedItems = new List<PendingRequest>();
            showCurrentRequest();
        }

        private void btnAcceptRequest_Click(object sender, EventArgs e)
        {
            acceptCurrentRequest();
        }

        private void btnRejectRequest_Click(object sender, EventArgs e)
        {
            rejectCurrentRequest();
        }

        private void _refreshTimer_Tick(object sender, EventArgs e)
        {
            if (_requestService == null) return;
            loadRequests();
        }

        #endregion

        #endregion

        #region Private Methods

        /// <summary>
        /// Replaces all three item lists, then tries to select _currentRequest again in each list;
        /// |= does not short-circuit, so all three SelectItem calls run.
        /// </summary>
        private void loadRequests()
        {
            ucAddedRequests.Items = _requestService.GetPendingRequests(PendingTypes.AddNewFacture);
            ucEditedRequests.Items = _requestService.GetPendingRequests(PendingTypes.EditFacture);
            ucDeletedRequests.Items = _requestService.GetPendingRequests(PendingTypes.DeleteFacture);
            bool isSelected = false;
            isSelected |= ucAddedRequests.SelectItem(_currentRequest, true);
            isSelected |= ucEditedRequests.SelectItem(_currentRequest, true);
            isSelected |= ucDeletedRequests.SelectItem(_currentRequest, true);
            // If no list holds the old request any more, such as after it was accepted, the
            // selection and the facture view are cleared.
            if (!isSelected)
            {
                _currentRequest = null;
                showCurrentRequest();
            }
            setControlsState();
            onRequestsUpdated();
        }

        /// <summary>
        /// Loads the full request by IncomingMessageId from the service and shows the facture that
        /// fits its type; with no current request it blanks the single view.
        /// </summary>
        private void showCurrentRequest()
        {
            if (_currentRequest == null)
            {
                ucPendingFactureOne.Facture = null;
                showOneFacture();
                setControlsState();
                return;
            }
            var currRequest = _requestService.GetPendingRequest(_currentRequest.IncomingMessageId);
            switch (_currentRequest.PendingType)
            {
                case PendingTypes.AddNewFacture:
                    ucPendingFactureOne.Facture = currRequest.NewFacture;
                    showOneFacture();
                    break;
                // An edit request is shown as two factures: the old one in the upper box and the
                // new one in the lower box.
                case PendingTypes.EditFacture:
                    showTwoFacture();
                    ucPendingFactureUp.Facture = currRequest.OldFacture;
                    ucPendingFactureDown.Facture = currRequest.NewFacture;
                    break;
                case PendingTypes.DeleteFacture:
                    ucPendingFactureOne.Facture = currRequest.OldFacture;
                    showOneFacture();
                    break;
            }
            setControlsState();
        }

        /// <summary>
        /// Both tables fill panel1 on top of each other, so whichever is in front is the one the
        /// user sees.
        /// </summary>
        private void showOneFacture()
        {
            tblOneFacture.BringToFront();
            tblTwoFacture.SendToBack();
        }

        private void showTwoFacture()
        {
            tblOneFacture.SendToBack();
            tblTwoFacture.BringToFront();
        }

        /// <summary>
        /// Calls the accept method for the request's type with its ServerId and raises the matching
        /// event with the returned id; for any other type no service call and no event happen.
        /// </summary>
        private void acceptCurrentRequest()
        {
            if (_currentRequest == null) return;
            var factureId = 0;
            switch (_currentRequest.PendingType)
            {
                case PendingTypes.AddNewFacture:
                    factureId = _requestService.AcceptAddFacture(_currentRequest.ServerId);
                    onFactureAdded(factureId);
                    break;
                case PendingTypes.EditFacture:
                    factureId = _requestService.AcceptEditFacture(_currentRequest.ServerId);
                    onFactureEdited(factureId);
                    break;
                case PendingTypes.DeleteFacture:
                    factureId = _requestService.AcceptDeleteFacture(_currentRequest.ServerId);
                    onFactureDeleted(factureId);
                    break;
            }
            // All three facture views are cleared before reloading, because the accepted request
            // will usually drop out of the lists.
            ucPendingFactureOne.Facture = null;
            ucPendingFactureUp.Facture = null;
            ucPendingFactureDown.Facture = null;
            loadRequests();
        }

        /// <summary>
        /// The reason dialog opens before the null check, and Cancel ends the action without any
        /// service call.
        /// </summary>
        private void rejectCurrentRequest()
        {
            var reqForm = new frmRejectRequest();
            if (reqForm.ShowDialog() == DialogResult.Cancel) return;
            if (_currentRequest == null) return;
            // Only add and edit requests have a reject call; a delete request reaches the reload
            // without one, and setControlsState keeps the reject button disabled for that type.
            switch (_currentRequest.PendingType)
            {
                case PendingTypes.AddNewFacture:
                    _requestService.RejectAddFacture(_currentRequest.ServerId, reqForm.RejectRequestInfo.RejectReasonId,
                        reqForm.RejectRequestInfo.RejectDescription);
                    break;
                case PendingTypes.EditFacture:
                    _requestService.RejectEditFacture(_currentRequest.ServerId, reqForm.RejectRequestInfo.RejectReasonId,
                        reqForm.RejectRequestInfo.RejectDescription);
                    break;
            }
            loadRequests();
        }

        /// <summary>
        /// Accept is enabled for any current request; reject is enabled only when the request is
        /// not a delete.
        /// </summary>
        private void setControlsState()
        {
            if(_currentRequest == null)
            {
                btnAcceptRequest.Enabled = false;
                btnRejectRequest.Enabled = false;
            }
            else
            {
                btnAcceptRequest.Enabled = true;
                btnRejectRequest.Enabled = (_currentRequest.PendingType != PendingTypes.DeleteFacture);
            }
        }

        #endregion

        #region Event Raisers

        /// <summary>
        /// Each raiser returns without doing anything when no handler is attached.
        /// </summary>
        private void onFactureAdded(int factureId)
        {
            if (FactureAdded == null) return;
            FactureAdded(this, new PendingRequestEventArgs(factureId));
        }

        private void onFactureEdited(int factureId)
        {
            if (FactureEdited == null) return;
            FactureEdited(this, new PendingRequestEventArgs(factureId));
        }

        private void onFactureDeleted(int factureId)
        {
            if (FactureDeleted == null) return;
            FactureDeleted(this, new PendingRequestEventArgs(factureId));
        }

        private void onRequestsUpdated()
        {
            if (RequestsUpdated == null) return;
            RequestsUpdated(this, new EventArgs());
        }

        #endregion
    }
}
