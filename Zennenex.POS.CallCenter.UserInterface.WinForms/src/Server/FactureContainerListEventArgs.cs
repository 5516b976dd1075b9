/*
 * Event data that hands one FactureContainer line item to its handlers; the constructor stores the
 * reference it is given.
 */
using System;
using Zennenex.POS.CallCenter.UserInterface.WinForms.Server.ViewModels;

namespace Zennenex.POS.CallCenter.UserInterface.WinForms.Server
{
    public class FactureContainerListEventArgs : EventArgs
    {
        public FactureContainer FactureContainer { get; set; }

        public FactureContainerListEventArgs(FactureContainer factureContainer)
        {
            FactureContainer = factureContainer;
        }
    }
}
