/*
 * Keeps the logged-on user's name in a static, settable property, so one value is shared by every
 * ToolbarVm and any other reader. Until something assigns it, the property holds the default
 * placeholder text.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Console.ViewModel.Member;
using Zennenex.POS.Entity;
using Zennenex.POS.Online.Core;
using Zennenex.POS.SettingController.Business;
using Zennenex.RabbitMQ.Sender;
using Zennenex.Utility;

namespace Zennenex.POS.Console.ViewModel
{
    public class ToolbarVm : DependencyObject
    {
        #region Constructor

        public ToolbarVm() { }

        #endregion Constructor

        #region Property

        /// <summary>
        /// Username of current logon user
        /// </summary>
        public static string CurrentUserUsername { get; set; } = "Annonymous";

        #endregion Property
    }
}
