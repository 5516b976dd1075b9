/*
 * Drives the member search dialog: it hosts a SearchMemberVm, finishes with OK once a member is
 * picked, and lets the user create a new member or edit one before it is returned. A completed
 * create or edit sets SearchMember.SelectedMember and then runs OkCommand, so callers read the
 * result from there. OkCommand and CloseFrmCommand are created against this object, which exposes
 * CloseRequested for closing.
 */
using Zennenex.POS.Console.ViewModel.Dialog;
using Zennenex.POS.ViewModel;
using System;
using System.Windows;

namespace Zennenex.POS.Console.ViewModel.Member
{
    public class SearchMemberPageVm : DependencyObject, IDialogCloseRequested
    {
        public event EventHandler<DialogCloseRequestedEventArgs> CloseRequested;

        /// <summary>
        /// Nothing happens when no handler is attached.
        /// </summary>
        public void RaiseCloseRequested(bool? dialogResult)
        {
            if (CloseRequested != null)
            {
                CloseRequested(this, new DialogCloseRequestedEventArgs(dialogResult));
            }
        }

        public GenericAlwaysOnCommand<MemberVm> AddOrEditMemberCommand { get; set; }
        public DialogActionCommand CloseFrmCommand { get; set; }

        public DialogActionCommand OkCommand { get; set; }
        public SearchMemberVm SearchMember { get; set; }

        public SearchMemberPageVm()
        {
            OkCommand = DialogActionCommand.CreateOkCommand(this);
            CloseFrmCommand = DialogActionCommand.CreateCancelCommand(this);

            AddOrEditMemberCommand = new GenericAlwaysOnCommand<MemberVm>(AddOrEditMember);
            SearchMember = new SearchMemberVm();
            SearchMember.MemberSelected += SearchMember_MemberSelected;
        }

        /// <summary>
        /// A null member means create and any other value means edit. A denied permission throws an
        /// exception carrying the message from the permission check.
        /// </summary>
        private void AddOrEditMember(MemberVm member)
        {

            if (member == null)
            {
                string message = "";
                if (Zennenex.POS.BusinessLogic.Console.Permissions.Member.CanCreateMember(out message) == false)
                {
                    throw new Exception(message);
                }
                else
                {
                    var vm = new MemberEditorVm(new MemberVm());
                    vm.SetDefaultRegion(vm.AddressEditor);
                    bool? dialogResult = ConsoleWindow.DialogBoxHelper.ShowDialog(vm);
                    // Only an explicit true result selects the new member and confirms; false or
                    // null leaves the selection unchanged.
                    if (dialogResult.HasValue && dialogResult.Value)
                    {

                        SearchMember.SelectedMember = vm.Member;

                        OkCommand.Execute();
                    }
                }
            }
            else if (member != null)
            {
                string message = "";
                if (Zennenex.POS.BusinessLogic.Console.Permissions.Member.CanEditMember(out message) == false)
                {
                    throw new Exception(message);
                }
                else
                {
                    // The editor works on a clone rather than on the passed member, and the clone
                    // becomes the selection only when the dialog returns true.
                    var clonedMemberVm = member.Clone() as MemberVm;
                    var vm = new MemberEditorVm(clonedMemberVm);
                    clonedMemberVm.LoadPhonesAndAddresses();
                    bool? dialogResult = ConsoleWindow.DialogBoxHelper.ShowDialog(vm);
                    if (dialogResult.HasValue && dialogResult.Value)
                    {

                        SearchMember.SelectedMember = vm.Member;
                        OkCommand.Execute();
                    }

                }

            }

        }

        /// <summary>
        /// A null selection clears SelectedMember without closing the dialog.
        /// </summary>
        private void SearchMember_MemberSelected(object sender, MemberVm e)
        {
            SearchMember.SelectedMember = e;
            if (e != null)
                OkCommand.Execute();


        }
    }
}
