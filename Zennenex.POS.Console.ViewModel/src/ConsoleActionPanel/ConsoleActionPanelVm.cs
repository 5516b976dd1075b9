/*
 * Builds the bindable action lists for the console panel from the shared ActionManager on
 * ConsoleWindowVm. The constructor fills every list once, in a fixed order. Quick actions are
 * split between a main list and an overflow list, and the main list's capacity depends on the
 * configured monitor size. The other lists copy the manager's delivery, debtor member, saloon,
 * view-facture and reservation sequences in the order they are returned. setActions can later
 * replace the quick action split with a caller-supplied collection.
 */
using Zennenex.POS.Console.ViewModel.Order;
using Zennenex.POS.Console.ViewModel.Shared;
using Zennenex.POS.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;

namespace Zennenex.POS.Console.ViewModel.ConsoleActionPanel
{
    public class ConsoleActionPanelVm
    {
        private ActionManager _actionManager;
        private List<DefaultActionVm> _defaultActions;
        public List<DefaultActionVm> DefaultActions { get => _defaultActions; }
        private ObservableCollection<BaseActionVm> _mainListActions = new ObservableCollection<BaseActionVm>();
        public ObservableCollection<BaseActionVm> MainListActions { get => _mainListActions; }
        private ObservableCollection<BaseActionVm> _extraListActions = new ObservableCollection<BaseActionVm>();
        public ObservableCollection<BaseActionVm> ExtraListActions { get => _extraListActions; }
        private ObservableCollection<BaseActionVm> _saloonActions = new ObservableCollection<BaseActionVm>();
        public ObservableCollection<BaseActionVm> SaloonActions { get => _saloonActions; }

        private ObservableCollection<BaseActionVm> _viewFactureActions = new ObservableCollection<BaseActionVm>();
        public ObservableCollection<BaseActionVm> ViewFactureActions { get => _viewFactureActions; }

        private ObservableCollection<BaseActionVm> _deliveryActions = new ObservableCollection<BaseActionVm>();
        public ObservableCollection<BaseActionVm> DeliveryActions { get => _deliveryActions; }

        private ObservableCollection<BaseActionVm> _reservationActions = new ObservableCollection<BaseActionVm>();
        public ObservableCollection<BaseActionVm> ReservationActions { get => _reservationActions; }

        private ObservableCollection<BaseActionVm> _debtorMembersActions = new ObservableCollection<BaseActionVm>();
        public ObservableCollection<BaseActionVm> DebtorMembersActions { get => _debtorMembersActions; }

        public ConsoleActionPanelVm()
        {
            // The static manager must already be assigned when the panel is built; if it is null,
            // the next line throws a NullReferenceException.
            _actionManager = ConsoleWindowVm._actionManager;
            _defaultActions = _actionManager._defaultActions;

            CreateQuickActions();
            CreateSaloonActions();
            CreateDeliveryActions();
            CreateReservationActions();
            CreateDebtorMembersActions();
            CreateViewFactureActions();
        }

        private void CreateQuickActions()
        {
            // Actions are visited in the manager's sorted order, so that order decides which
            // actions fill the main list first.
            foreach (BaseActionVm actionVm in _actionManager.GetAllActionsSorted())
            {
                // Hidden actions are skipped, and so are the listed panel-toggle, search,
                // customer-information and view-facture kinds; these kinds never appear in either
                // quick list.
                if (actionVm.IsShow &&
                   actionVm.ActionKind != Infrastructure.Enums.ConsoleActionKind.PhonePanelCollaps &&
                   actionVm.ActionKind != Infrastructure.Enums.ConsoleActionKind.DebtorMembersCollapse &&
                   actionVm.ActionKind != Infrastructure.Enums.ConsoleActionKind.PhonePanelCollapsEx &&
                   actionVm.ActionKind != Infrastructure.Enums.ConsoleActionKind.SearchExe &&
                   actionVm.ActionKind != Infrastructure.Enums.ConsoleActionKind.CustomerInformation &&
                       actionVm.ActionKind != Infrastructure.Enums.ConsoleActionKind.ViewFacture)
                {
                    // The capacity is re-read from the settings for every action that passes the
                    // filter, so each one is placed using the current monitor size.
                    int mainListCapacity = 0;
                    Zennenex.Infrastructure.Enums.ScreenSize size = SettingController.Business.Services.CurrentSettings.MonitorSize;
                    // Full gives 4 main slots and Medium gives 6; any other size leaves the
                    // capacity at 0, so every action goes to the extra list. For example, with
                    // Medium and 10 actions that pass the filter, the first 6 go to the main list
                    // and the last 4 go to the extra list.
                    if (size == Zennenex.Infrastructure.Enums.ScreenSize.Full)
                        mainListCapacity = 4;
                    else if (size == Zennenex.Infrastructure.Enums.ScreenSize.Medium)
                        mainListCapacity = 6;

                    if (_mainListActions.Count < mainListCapacity)
                        _mainListActions.Add(actionVm);
                    else
                        _extraListActions.Add(actionVm);
                }
            }
        }

        private void CreateDeliveryActions()
        {
            foreach (BaseActionVm actionVm in _actionManager.GetAllActionsSortedDelivery())
            {
                _deliveryActions.Add(actionVm);
            }
        }

        private void CreateDebtorMembersActions()
        {
            foreach (BaseActionVm actionVm in _actionManager.GetAllActionsSortedDebtorMembers())
            {
                _debtorMembersActions.Add(actionVm);
            }
        }

        private void CreateSaloonActions()
        {
            foreach (BaseActionVm actionVm in _actionManager.GetAllActionsSortedSaloon())
            {
                _saloonActions.Add(actionVm);
            }

        }
        private void CreateViewFactureActions()
        {
            foreach (BaseActionVm actionVm in _actionManager.GetAllActionsSortedViewFacture())
            {
                _viewFactureActions.Add(actionVm);
            }

        }

        private void CreateReservationActions()
        {
            // Only this list is cleared before it is filled, so calling the method again rebuilds
            // the reservation list rather than adding to it.
            _reservationActions.Clear();

            foreach (BaseActionVm actionVm in _actionManager.GetAllReservationActions())
            {
                _reservationActions.Add(actionVm);
            }

        }

        /// <summary>
        /// Rebuilds the main and extra lists from the given collection, keeping its order and
        /// dropping actions whose IsShow is false. Unlike CreateQuickActions, it does not exclude
        /// any action kinds.
        /// </summary>
        public void setActions(ObservableCollection<BaseActionVm> actions)
        {
            _mainListActions.Clear();
            _extraListActions.Clear();

            // Uses the same split as CreateQuickActions: Full gives 4 main slots, Medium gives 6,
            // and any other size gives 0, so everything goes to the extra list.
            int mainListCapacity = 0;
            Zennenex.Infrastructure.Enums.ScreenSize size = SettingController.Business.Services.CurrentSettings.MonitorSize;
            if (size == Zennenex.Infrastructure.Enums.ScreenSize.Full)
                mainListCapacity = 4;
            else if (size == Zennenex.Infrastructure.Enums.ScreenSize.Medium)
                mainListCapacity = 6;

            for (int i = 0; i < actions.Count; i++)
            {
                if (actions[i].IsShow)
                {
                    if (_mainListActions.Count < mainListCapacity)
                        _mainListActions.Add(actions[i]);
                    else
                        _extraListActions.Add(actions[i]);
                }
            }
        }
    }
}
