/*
 * Declares an empty dependency-object view model for the saloon area.
 */
using Microsoft.Win32;
using Zennenex.POS.Business;
using Zennenex.POS.ViewModel;
using Zennenex.POS.Console.ViewModel.Dialog;
using Zennenex.POS.Model;
using Zennenex.POS.Model.Enums;
using Zennenex.POS.PrintController;
using Zennenex.POS.LORVIROComponents;
using Zennenex.POS.Security.Business;
using Zennenex.POS.SettingController.Business;
using System;
using System.Windows;

namespace Zennenex.POS.Console.ViewModel.Saloon
{
    /// <summary>
    /// It declares no members of its own, so it holds no state.
    /// </summary>
    public class SaloonEditorVm : DependencyObject
    {
    }
}
