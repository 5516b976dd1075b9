/*
 * Holds the view models a member grouping page binds to: one list of manual groups and one list of
 * smart groups, both stored as WPF dependency properties so bindings notice when either list is
 * replaced. The constructor gives both a fresh instance. A dialog service can be assigned from
 * outside.
 */
using System;
using System.Windows;
using Zennenex.POS.Grouping.MemberGrouping.ViewModel;
using Zennenex.POS.Grouping.MemberGrouping.ViewModel.SmartGroup;
using Zennenex.POS.Console.ViewModel.Dialog.DialogMultiView;
namespace Zennenex.POS.Console.ViewModel.Grouping.MemberGrouping
{
    public class MemberGroupingPageVm : DependencyObject
    {

        /// <summary>
        /// The registered name "ManaulGroupList" matches the CLR property spelling exactly, which
        /// the binding system and GetValue rely on.
        /// </summary>
        public static readonly DependencyProperty ManaulGroupListProperty =
          DependencyProperty.Register("ManaulGroupList", typeof(ManualGroupsListVm),
             typeof(MemberGroupingPageVm), new PropertyMetadata(null));

        public static readonly DependencyProperty SmartGroupListProperty =
          DependencyProperty.Register("SmartGroupList", typeof(SmartGroupsListVm),
             typeof(MemberGroupingPageVm), new PropertyMetadata(null));

        public MemberGroupingPageVm()
        {
            ManaulGroupList = new ManualGroupsListVm();
            SmartGroupList = new SmartGroupsListVm();
        }

        /// <summary>
        /// This is a plain auto-property with no change notification, so bindings read it only
        /// once.
        /// </summary>
        public IDialogMultiViewService DialogMultiViewService { get; set; }

        public ManualGroupsListVm ManaulGroupList
        {
            get { return (ManualGroupsListVm)GetValue(ManaulGroupListProperty); }
            set { SetValue(ManaulGroupListProperty, value); }
        }

        public SmartGroupsListVm SmartGroupList
        {
            get { return (SmartGroupsListVm)GetValue(SmartGroupListProperty); }
            set { SetValue(SmartGroupListProperty, value); }
        }
    }
}
