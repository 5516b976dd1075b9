/*
 * Drives a dialog for adding or editing a member, with the member's phone numbers, addresses,
 * account and delivery region. The constructor loads the member's lookup data, and more data when
 * the subscription code is non-zero. It also decides whether the inline address editor starts
 * visible. Commands bound from the view change the MemberVm's phone and address collections in
 * place. Save validates the whole form, then adds or edits the member through the member business
 * logic and closes the dialog through OkCommand. A single static region list is shared by every
 * instance; it is loaded on first use and cleared only by CleanStaticListFilds.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Zennenex.POS.Console.ViewModel.Address;
using Zennenex.POS.Console.ViewModel.ConsoleWindow;
using Zennenex.POS.Console.ViewModel.Dialog;
using Zennenex.POS.Console.ViewModel.Order;
using Zennenex.POS.Console.ViewModel.Tools;
using Zennenex.POS.Model.Delivery.EntityModels;
using Zennenex.POS.Model.Members.EntityModels;
using Zennenex.POS.LORVIROComponents.RecieptPaymentForm;
using Zennenex.POS.SettingController.Business;
using Zennenex.POS.ViewModel;
using Zennenex.Utility;
using MemberLogic = Zennenex.POS.BusinessLogic.Console.Member.Member;
using Zennenex.POS.BusinessLogic.Console.Permissions;
using Region = Zennenex.POS.Model.Delivery.EntityModels.Region;
using MessageBoxButton = Zennenex.POS.Console.ViewModel.Tools.MessageBoxButton;
using MessageBoxImage = Zennenex.POS.Console.ViewModel.Tools.MessageBoxImage;
using Services = Zennenex.POS.SettingController.Business.Services;
using LogManager = Zennenex.Utility.LogManager;

namespace Zennenex.POS.Console.ViewModel.Member
{
    /// <summary>
    /// Derives from DependencyObject so its bindable state can be dependency properties, which ties
    /// each instance to the thread that created it. Closing is signalled through CloseRequested
    /// rather than by touching a window.
    /// </summary>
    public class MemberEditorVm : DependencyObject, IDialogCloseRequested, System.ComponentModel.INotifyPropertyChanged
    {
        public event EventHandler<DialogCloseRequestedEventArgs> CloseRequested;

        /// <summary>
        /// Forwards the dialog result (true, false or null) to whoever listens for the close
        /// request.
        /// </summary>
        public void RaiseCloseRequested(bool? dialogResult)
        {
            // Without this check, raising the event with no subscriber would throw a
            // NullReferenceException.
            if (CloseRequested != null)

            { CloseRequested(this, new DialogCloseRequestedEventArgs(dialogResult)); }
        }

        #region RelayCommand

        /// <summary>
        ///     Selects Account
        /// </summary>
        public AlwaysOnCommand SelectAccountCommand { get; set; }

        /// <summary>
        ///     Clears Account
        /// </summary>
        public AlwaysOnCommand ClearAccountCommand { get; set; }

        /// <summary>
        ///     RemoveAddress
        /// </summary>
        public GenericAlwaysOnCommand<AddressVm> RemoveAddressCommand { get; set; }


        /// <summary>
        ///     AddNumberCommand
        /// </summary>
        public AlwaysOnCommand AddNumberCommand { get; set; }

        /// <summary>
        ///     Save Member
        /// </summary>
        public AlwaysOnCommand SaveCommand { get; set; }

        /// <summary>
        ///     Cancel Member
        /// </summary>
        public DialogActionCommand CancelCommand { get; set; }

        /// <summary>
        ///     Ok Member
        /// </summary>
        public DialogActionCommand OkCommand { get; set; }

        /// <summary>
        ///     AddAddress
        /// </summary>
        public AlwaysOnCommand AddAddressCommand { get; set; }

        /// <summary>
        ///     AddNewAddress
        /// </summary>
        public AlwaysOnCommand AddNewAddressCommand { get; set; }

        /// <summary>
        ///     CancelAddress
        /// </summary>
        public GenericAlwaysOnCommand<TextBox> CancelAddressCommand { get; set; }

        /// <summary>
        ///     SelectionChanged Default Address
        /// </summary>
        public AlwaysOnCommand SelectionChangedDefaultAddressCommand { get; set; }

        /// <summary>
        ///     SelectionChanged Region
        /// </summary>
        public AlwaysOnCommand SelectionChangedRegionCommand { get; set; }

        /// <summary>
        /// Unlike RemoveAddressCommand, this command never reassigns Member.DefaultAddress.
        /// </summary>
        public GenericAlwaysOnCommand<AddressVm> DeleteAddressCommand { get; set; }

        /// <summary>
        /// Must run before anything executes a command, because every command property stays null
        /// until it is assigned here. The constructor calls it first.
        /// </summary>
        private void InitializeCommands()
        {
            SaveCommand = new AlwaysOnCommand(Save);
            // The OK and Cancel commands are built by DialogActionCommand factories that receive
            // this instance as the IDialogCloseRequested to close.
            OkCommand = DialogActionCommand.CreateOkCommand(this);
            CancelCommand = DialogActionCommand.CreateCancelCommand(this);
            AddAddressCommand = new AlwaysOnCommand(AddAddress);
            AddNewAddressCommand = new AlwaysOnCommand(AddNewAddress);
            CancelAddressCommand = new GenericAlwaysOnCommand<TextBox>(CancelAddress);
            DeleteAddressCommand = new GenericAlwaysOnCommand<AddressVm>(DeleteAddress);
            AddNumberCommand = new AlwaysOnCommand(AddNumber);
            SelectAccountCommand = new AlwaysOnCommand(SelectAccount);
            ClearAccountCommand = new AlwaysOnCommand(ClearAccount);
            RemoveAddressCommand = new GenericAlwaysOnCommand<AddressVm>(RemoveAddress);
            SelectionChangedDefaultAddressCommand = new AlwaysOnCommand(SelectionChangedDefaultAddress);
            SelectionChangedRegionCommand = new AlwaysOnCommand(SelectionChangedRegion);
        }

        #endregion

        #region Fields

        /// <summary>
        /// Shared buffer for validation text. ValidateAddress, ValidateForm and
        /// CheckForDuplicatePhoneAndMobile each reset it and then append lines, so it holds only
        /// the output of the last check that ran.
        /// </summary>
        private string errorMessage = "";
        /// <summary>
        /// Static, so every editor instance and the static Regions property share one list until
        /// CleanStaticListFilds sets it to null.
        /// </summary>
        private static ObservableCollection<RegionVm> regions;

        #endregion

        #region Constructor

        /// <summary>
        /// Member must be assigned before InitializeAddressEditor and the Load calls, because all
        /// of them read from it.
        /// </summary>
        public MemberEditorVm(MemberVm memberVm)
        {
            Member = memberVm;
            InitializeCommands();
            InitializeAddressEditor();
            Member.LoadDefaultMenus();
            Member.LoadMemberKinds();
            Member.LoadMemberIntroductionMethods();
            Member.LoadMemberKind();

            // EDIT MEMBER
            if (Member.MemberSubscriptionCode != 0)
            {
                // These loads run only for an existing member, which is recognised by a non-zero
                // MemberSubscriptionCode. A new member (code 0) keeps only the general lookups
                // loaded above.
                Member.LoadDefaultMenuMember();
                Member.LoadMemberIntroductionMethod();
                Member.LoadDiscountDetails();
                Member.LoadDetails();
            }

            // Does nothing if another instance has already filled the static region list.
            GetAllRegions();
        }

        /// <summary>
        ///     InitializeAddressEditor
        /// </summary>
        private void InitializeAddressEditor()
        {
            // A fresh editor is created every time. The editor is hidden only for an existing
            // member who already has a RegionId. New members, and existing ones with a null
            // RegionId, start with it visible.
            AddressEditor = new AddressVm();
            if (Member.MemberSubscriptionCode != 0)
            {
                if(Member.RegionId != null)
                {
                    IsVisibleAddressEditor = false;
                    return;
                }
            }
            IsVisibleAddressEditor = true;
        }

        /// <summary>
        ///     SelectionChanged Region
        /// </summary>
        private void SelectionChangedRegion()
        {
            // Acts only while the address editor is hidden, that is, when a saved default address
            // is in use. It resets that region's custom delivery and driver-share prices to the
            // region's standard prices and mirrors the delivery price into
            // DefaultDeliveryPaymentPrice.
            if (Member.DefaultAddress != null && Member.DefaultAddress.Region != null)
            {
                if (!IsVisibleAddressEditor)
                {
                    Member.DefaultAddress.Region.CustomDeliveryPrice = Member.DefaultAddress.Region.DeliveryPaymentPrice;
                    Member.DefaultDeliveryPaymentPrice = Member.DefaultAddress.Region.DeliveryPaymentPrice;
                    Member.DefaultAddress.Region.CustomDriverSharePrice = Member.DefaultAddress.Region.DriverSharePrice;
                }
            }
        }

        /// <summary>
        ///     SelectionChanged Default Address
        /// </summary>
        private void SelectionChangedDefaultAddress()
        {
            // Takes the member's default delivery price from the newly selected default address's
            // custom delivery price. It does nothing if that address or its region is null.
            if (Member.DefaultAddress != null && Member.DefaultAddress.Region != null)
            {
                Member.DefaultDeliveryPaymentPrice = Member.DefaultAddress.Region.CustomDeliveryPrice;
            }
        }

        /// <summary>
        /// Lazily loads the region list on first read. Later reads return the same cached
        /// collection.
        /// </summary>
        public static ObservableCollection<RegionVm> Regions
        {
            get
            {
                if (regions == null)
                {
                    GetAllRegions();
                }

                return regions;
            }
        }


        /// <summary>
        ///     get all regions
        /// </summary>
        public static void GetAllRegions()
        {
            // The early return makes repeated calls cheap. It also means regions added in the
            // business layer afterwards are not seen until CleanStaticListFilds clears the cache.
            if (regions != null)
            {
                return;
            }

            // Each region entity is wrapped in a RegionVm, in the order MemberLogic.GetAllRegion
            // returns them.
            var allRegions = MemberLogic.GetAllRegion();

            regions = new ObservableCollection<RegionVm>();
            foreach (var region in allRegions)
            {
                regions.Add(new RegionVm(region));
            }
        }

        /// <summary>
        /// Clears the shared cache so the next Regions read or GetAllRegions call reloads from the
        /// business logic.
        /// </summary>
        public static void CleanStaticListFilds()
        {
            regions = null;
        }

        /// <summary>
        /// Keeps the default-address invariant. If the removed address was the default, the first
        /// remaining address becomes the default. If none remain, the default becomes null and the
        /// address editor is reset to the configured default region with an empty name, then shown
        /// so a new address can be entered.
        /// </summary>
        private void RemoveAddress(AddressVm address)
        {
            if (Member.DefaultAddress == address)
            {
                Member.AddressContainer.Remove(address);
                if (Member.AddressContainer.Count != 0)
                {
                    Member.DefaultAddress = Member.AddressContainer.First();
                }
                else
                {
                    Member.DefaultAddress = null;
                    SetDefaultRegion(AddressEditor);
                    AddressEditor.AddressName = "";
                    IsVisibleAddressEditor = true;
                }
            }
            else
            {
                Member.AddressContainer.Remove(address);
            }
        }

        #endregion

        #region Methods

        #region commands

        //Clear Account

        private void ClearAccount()
        {
            // Clears both the account code and its display name so the two stay consistent.
            Member.AccountCode = null;
            Member.AccountName = string.Empty;
        }

        //Select Account

        private void SelectAccount()
        {
            // Opens the account picker as a modal Windows Forms dialog. The member's account
            // changes only when the picker returns DialogResult.OK; any other result leaves the
            // current account untouched.
            SelectAccountFrm frm = new SelectAccountFrm(null);
            frm.SetAccounts();
            frm.ShowDialog();
            if (frm.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                Member.AccountCode = frm.selectedAccount.Id;
                Member.AccountName = frm.selectedAccount.Name;
            }
        }

        /// <summary>
        ///     cancel address of member
        /// </summary>
        /// <param name="address"></param>
        private void CancelAddress(TextBox address)
        {
            // If addresses exist, the editor is refilled from the first address in the container,
            // which is the most recently inserted one, and then hidden. With no addresses the
            // editor stays visible, because the member would otherwise have no way to enter one.
            if (Member.AddressContainer.Count != 0)
            {
                AddressEditor.AddressName = Member.AddressContainer.First().AddressName;
                AddressEditor.Region = Member.AddressContainer.First().Region;
                IsVisibleAddressEditor = false;
            }
            else
            {
                IsVisibleAddressEditor = true;
            }
        }

        private void DeleteAddress(AddressVm obj)
        {
            Member.AddressContainer.Remove(obj);
        }

        /// <summary>
        ///     validate address of member
        /// </summary>
        /// <returns></returns>
        private bool ValidateAddress()
        {
            // Checks only the inline editor. A region is always required, and an address name is
            // required only when the IsMemberAddressRequired setting is on. Either failure appends
            // its own line to errorMessage, so both can be reported together.
            errorMessage = "";
            var result = true;

            if (AddressEditor.Region == null)
            {
                errorMessage += "\r\nمنطقه وارد نشده است.";
                result = false;
            }
            if (Services.CurrentSettings.IsMemberAddressRequired)
            {
                if (string.IsNullOrEmpty(AddressEditor.AddressName))
                {
                    errorMessage += "\r\nآدرس وارد نشده است.";
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Resets the editor to the configured default region (or null when none is set) with an
        /// empty address name, then shows it.
        /// </summary>
        private void AddNewAddress()
        {
            SetDefaultRegion(AddressEditor);
            AddressEditor.AddressName = "";
            IsVisibleAddressEditor = true;
        }

        /// <summary>
        ///     AddAddress
        /// </summary>
        private void AddAddress()
        {
            // An invalid editor shows the accumulated errors in a modal box and leaves the address
            // list unchanged.
            if (!ValidateAddress())
            {
                DialogBoxHelper.ShowDialog(new MessageBoxVm("خطا", new Exception(errorMessage),
                    MessageBoxButton.OK, MessageBoxImage.Error));
                return;
            }

            // The value returned by Clone is inserted at index 0, so the newest address is first
            // in the list. CancelAddress and RemoveAddress rely on that ordering when they use
            // First().
            var addressCopy = AddressEditor.Clone() as AddressVm;
            Member.AddressContainer.Insert(0, addressCopy);

            // Only the first address added becomes the default automatically. Later additions
            // leave an existing default in place.
            if (Member.DefaultAddress == null)
            {
                Member.DefaultAddress = Member.AddressContainer.First();
            }

            IsVisibleAddressEditor = false;
        }

        /// <summary>
        /// A value of 0 means no default region is configured; SetDefaultRegion then sets the
        /// region to null.
        /// </summary>
        public int MemberDefaultRegionId => Services.CurrentSettings.MemberDefaultRegionId;

        public void SetDefaultRegion(AddressVm adressVm)
        {
            if (MemberDefaultRegionId != 0)
            {
                // If no loaded region has the configured id, FirstOrDefault yields null, so the
                // address ends up with no region.
                adressVm.Region = Regions.Where(a => a.RegionID == MemberDefaultRegionId).FirstOrDefault();
            }
            else
            {
                adressVm.Region = null;
            }
        }


        #endregion

        /// <summary>
        ///     Save Memebr Informations
        /// </summary>
        private void Save()
        {
            try
            {
                // All validation errors are gathered and shown in one dialog before anything is
                // written back to the model.
                if (!ValidateForm())
                {
                    DialogBoxHelper.ShowDialog(new MessageBoxVm("خطا", new Exception(errorMessage),
                        MessageBoxButton.OK, MessageBoxImage.Error));
                    return;
                }

                // Copies the view model's fields onto Member.Model. This must happen first,
                // because both AddMember and Edit receive the model, not the view model.
                Member.UpdateModelFromVm();

                var member = new Model.Members.EntityModels.Member();

                // Add Member
                if (Member.Model.Id == 0)
                {
                    // A model Id of 0 marks a new member. The SMS call runs before the returned Id
                    // is checked, so it also runs when AddMember returns Id 0.
                    member = MemberLogic.AddMember(Member.Model);
                    ConsoleWindowVm.Instance.AddSMSCreateMember(member.Id, member.Name, member.Mobile);
                    if (member.Id != 0)
                    {
                        // Only a non-zero returned Id is written back as the subscription code.
                        // That also switches the view model into edit mode for any later use.
                        Member.UpdateMemberSubscriptionCode(member.Id);

                        // Outside the order page, the user is asked whether to start an order for
                        // the new member. A null dialog result counts as No.
                        if (ConsoleWindowVm.Instance.CurrentPage.GetType() != typeof(OrderPageVm))
                        {
                            var result = DialogBoxHelper.ShowDialog(
                                new MessageBoxVm("اطلاعات مشترک", new Exception("اطلاعات مشترک با موفقیت ثبت شد" +
                                    "\n کد اشتراک : " + member.Id +
                                    "\nآیا میخواهید برای این مشترک  سفارش ثبت کنید : "),
                                    MessageBoxButton.YesNo, MessageBoxImage.Information));

                            if (result.HasValue && (bool)result)
                            {
                                // ok
                                OkMemberAction(Member);
                            }
                        }
                    }
                }
                else
                {
                    //EDIT Member
                    MemberLogic.Edit(Member.Model);

                    // When editing from the order page, the edited member is attached to the
                    // current order.
                    if (ConsoleWindowVm.Instance.CurrentPage == ConsoleWindowVm.Instance.OrderPage)
                    {
                        ConsoleWindowVm.Instance.OrderPage.CurrentOrder.Member = Member;
                    }
                }

                // Runs after both the add and the edit paths, so the dialog closes whenever
                // validation passed and no exception was thrown.
                OkCommand.Execute();
            }
            catch (Exception ex)
            {
                // The error is logged with this type and method before it is thrown again to the
                // caller.
                LogManager.Logger.SaveError(ex, GetType(), MethodBase.GetCurrentMethod());
                throw ex;
            }
        }

        /// <summary>
        ///     Creates New Order For The Newly Added Member
        /// </summary>
        /// <param name="memberVm"></param>
        private void OkMemberAction(MemberVm memberVm)
        {
            // Hands the saved member to the console window, which creates the new order.
            ConsoleWindowVm.Instance.CreateNewOrderAfterAddMember(memberVm);
        }

        /// <summary>
        ///     Validates memebers form
        /// </summary>
        /// <returns></returns>
        private bool ValidateForm()
        {
            // Each rule below appends its own line to errorMessage instead of returning early, so
            // one failed save reports every problem at once.
            errorMessage = "";
            var result = true;


            if (string.IsNullOrEmpty(Member.MemberName))
            {
                errorMessage += "\r\nلطفا نام مشترک را وارد نمایید";
                result = false;
            }

            // Each phone is checked with the format rule for its type: mobile numbers with
            // IsMobileFormatCorrect, landlines with IsPhoneFormatCorrect.
            if (Member.MemberPhones.Count == 0)
            {
                errorMessage += "\r\nلطفا شماره تلفن را وارد نمایید";
                result = false;
            }

            foreach (var item in Member.MemberPhones)
            {
                if (item.IsMobile)
                {
                    if (!MemberLogic.IsMobileFormatCorrect(item.Phone))
                    {
                        errorMessage += "\r\nشماره " + item.Phone + " معتبر نمی باشد";
                        result = false;
                    }
                }
                else
                {
                    if (!MemberLogic.IsPhoneFormatCorrect(item.Phone))
                    {
                        errorMessage = errorMessage + "\r\nشماره " + item.Phone + " معتبر نمی باشد";
                        result = false;
                    }
                }
            }

            // The national code is optional. When it is present it must be exactly 10 characters;
            // only the length is checked.
            if (!string.IsNullOrEmpty(Member.NationalCode))
            {
                if (Member.NationalCode.Length != 10)
                {
                    errorMessage += "\r\nکد ملی را به صورت صحیح وارد نمایید";
                    result = false;
                }
            }

            // Addresses exist but none is marked as the default.
            if (Member.AddressContainer.Count != 0 && Member.DefaultAddress == null)
            {
                errorMessage += "\r\nلطفا آدرس پیش فرض را انتخاب نمایید";
                result = false;
            }

            // The && binds tighter than ||, so this reads (address not required and no addresses)
            // or (default address region is null). With no addresses at all, DefaultAddress is
            // null, so the region error is added whatever the setting is.
            if (!Services.CurrentSettings.IsMemberAddressRequired && Member?.AddressContainer.Count == 0 ||
                Member?.DefaultAddress?.Region == null)
            {
                errorMessage += "\r\nلطفا منطقه را مشخص نمایید";
                result = false;
            }

            // With the setting on, an empty address list adds its own error. That error appears
            // together with the region error from the previous check.
            if (Services.CurrentSettings.IsMemberAddressRequired)
                if (Member.AddressContainer.Count == 0)
                {
                    errorMessage += "\r\nلطفا آدرس را وارد نمایید";
                    result = false;
                }

            return result;
        }

        /// <summary>
        /// Returns true whenever the number in EditorNumberPhone already belongs to a member,
        /// active or inactive. AddNumber then stops without adding the number.
        /// </summary>
        private bool CheckForDuplicatePhoneAndMobile()
        {
            var result = false;
            errorMessage = "";
            var memberDuplicatePhoneAndMobile = MemberLogic.CheckDuplicatePhoneAndMobile(EditorNumberPhone);
            // For an active match the user is asked whether to edit that member. Yes opens it, No
            // clears the typed number, and a null answer changes nothing.
            if (memberDuplicatePhoneAndMobile != null && memberDuplicatePhoneAndMobile.IsActive)
            {
                result = true;
                errorMessage = errorMessage + "شماره تلفن / موبایل مربوط به کد اشتراک  " + memberDuplicatePhoneAndMobile.MemberId + " میباشد." +
                               "\r\n" + "آیا تمایل دارید این اشتراک را ویرایش کنید؟ ";
                var answer = DialogBoxHelper.ShowDialog(new MessageBoxVm("خطا", new Exception(errorMessage),
                        MessageBoxButton.YesNo, MessageBoxImage.Error));
                if (answer.HasValue)
                {
                    if ((bool)answer)
                    {
                        // ok
                        OkCheckForDuplicatePhoneAndMobile(memberDuplicatePhoneAndMobile.MemberId);
                    }
                    else
                    {
                        // cancel
                        CancelCheckForDuplicatePhoneAndMobile(memberDuplicatePhoneAndMobile.MemberId);
                    }
                }
                

            }
            else if (memberDuplicatePhoneAndMobile != null && memberDuplicatePhoneAndMobile.IsActive==false)
            {
                // An inactive match only shows an information box. The typed number stays in the
                // input field.
                result = true;
                errorMessage = errorMessage + "شماره تلفن / موبایل مربوط به کد اشتراک  " + memberDuplicatePhoneAndMobile.MemberId + " میباشد." +
                               "\r\n" + "این اشتراک غیر فعال میباشد ";
                DialogBoxHelper.ShowDialog(new MessageBoxVm("خطا", new Exception(errorMessage),
                       MessageBoxButton.OK, MessageBoxImage.Error));

            }

            return result;

        }

        private void CancelCheckForDuplicatePhoneAndMobile(int? duplicatePhoneAndMobileId)
        {
            // The id is not read; declining only empties the number input.
            EditorNumberPhone = "";
        }

        private void OkCheckForDuplicatePhoneAndMobile(int? duplicatePhoneAndMobileId)
        {
            // Filters the delivery page's member search by the duplicate's id. When there are
            // results, this editor is cancelled and the first result is selected on the delivery
            // page. A new editor is then opened on a clone of that member, so edits made in it do
            // not go through the selected instance.
            ConsoleWindowVm.Instance.DeliveryPage.SearchMember.FilterText = duplicatePhoneAndMobileId.ToString();
            ConsoleWindowVm.Instance.DeliveryPage.SearchMember.ReloadMembers(duplicatePhoneAndMobileId.ToString());
            if (ConsoleWindowVm.Instance.DeliveryPage.SearchMember.FilterResults.Count > 0)
            {
                CancelCommand.Execute();
                MemberVm member = ConsoleWindowVm.Instance.DeliveryPage.SearchMember.FilterResults[0];
                ConsoleWindowVm.Instance.DeliveryPage.SelectMember(member);
                MemberVm memberVmClone = member.Clone() as MemberVm;
                MemberEditorVm memberEditorVm = new MemberEditorVm(memberVmClone);
                memberEditorVm.SetDefaultRegion(memberEditorVm.AddressEditor);
                // Phones and addresses are loaded after the editor is built, so
                // InitializeAddressEditor decides the editor's visibility from RegionId alone.
                memberVmClone.LoadPhonesAndAddresses();

                DialogBoxHelper.ShowDialog(memberEditorVm);
            }
        }

        /// <summary>
        /// Does nothing for an empty input. A number starting with "09" is stored as a mobile
        /// number; any other number is stored as a landline. For example, "09121234567" is added as
        /// mobile and becomes SelectedMobileNumber if none is set yet.
        /// </summary>
        private void AddNumber()
        {
            if (!string.IsNullOrEmpty(EditorNumberPhone))
            {
                if (CheckForDuplicatePhoneAndMobile())
                {
                    return;
                }


                if (EditorNumberPhone.StartsWith("09"))
                {
                    // Duplicates are caught only by exact string match. The entry is not added
                    // again, but it can still be chosen as the selected number below.
                    if (!Member.MemberPhones.Any(x => x.Phone == EditorNumberPhone))
                    {
                        Member.MemberPhones.Add(new MemberPhoneVM { Phone = EditorNumberPhone, IsMobile = true });
                    }

                    if (Member.SelectedMobileNumber == null || string.IsNullOrEmpty(Member.SelectedMobileNumber.Phone))
                    {
                        Member.SelectedMobileNumber =
                            Member.MemberPhones.Where(a => a.Phone == EditorNumberPhone).FirstOrDefault();
                    }
                }
                else
                {
                    if (!Member.MemberPhones.Any(x => x.Phone == EditorNumberPhone))
                    {
                        Member.MemberPhones.Add(new MemberPhoneVM { Phone = EditorNumberPhone, IsMobile = false });
                    }

                    // A landline becomes DefaultTell only when no default landline is set yet.
                    if (Member.DefaultTell == null)
                    {
                        Member.DefaultTell = Member.MemberPhones.Where(a => a.Phone == EditorNumberPhone).FirstOrDefault();
                    }
                }

                // Cleared only after a successful add. The early return after a duplicate check
                // skips this line.
                EditorNumberPhone = "";
            }
        }

        #endregion

        #region Properties

        #region EditorNumberPhone

        /// <summary>
        /// Holds the number being typed before AddNumber moves it into Member.MemberPhones. Its
        /// default value is an empty string.
        /// </summary>
        public string EditorNumberPhone
        {
            get { return (string)GetValue(EditorNumberPhoneProperty); }
            set { SetValue(EditorNumberPhoneProperty, value); }
        }

        public static readonly DependencyProperty EditorNumberPhoneProperty =
            DependencyProperty.Register("EditorNumberPhone", typeof(string), typeof(MemberEditorVm),
                new PropertyMetadata(""));

        #endregion

        #region IsVisibleAddressEditor

        /// <summary>
        /// Controls whether the inline address entry form is shown. The registered default is
        /// false, and InitializeAddressEditor sets it during construction.
        /// </summary>
        public bool IsVisibleAddressEditor
        {
            get { return (bool)GetValue(IsVisibleAddressEditorProperty); }
            set { SetValue(IsVisibleAddressEditorProperty, value); }
        }

        public static readonly DependencyProperty IsVisibleAddressEditorProperty =
            DependencyProperty.Register("IsVisibleAddressEditor", typeof(bool), typeof(MemberEditorVm),
                new PropertyMetadata(false));

        #endregion

        #region AddressEditor

        /// <summary>
        /// A scratch address bound to the entry form. AddAddress inserts a clone of it into the
        /// member's list.
        /// </summary>
        public AddressVm AddressEditor
        {
            get { return (AddressVm)GetValue(AddressEditorProperty); }
            set { SetValue(AddressEditorProperty, value); }
        }

        public static readonly DependencyProperty AddressEditorProperty =
            DependencyProperty.Register("AddressEditor", typeof(AddressVm), typeof(MemberEditorVm),
                new PropertyMetadata(null));

        #endregion

        #region Member

        /// <summary>
        /// The member being edited. Every command changes this instance's collections and fields
        /// directly.
        /// </summary>
        public MemberVm Member
        {
            get { return (MemberVm)GetValue(MemberProperty); }
            set { SetValue(MemberProperty, value); }
        }

        public static readonly DependencyProperty MemberProperty =
            DependencyProperty.Register("Member", typeof(MemberVm), typeof(MemberEditorVm),
                new PropertyMetadata(null));

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region MemberSettings
        /// <summary>
        /// Read from the current settings on every access, so a settings change is seen by the next
        /// binding read.
        /// </summary>
        public bool IsMemberAddressRequired => Services.CurrentSettings.IsMemberAddressRequired;
        #endregion

        #region PermissionRegion

        /// <summary>
        /// True when the permission check returns false. CanSetMemberIdPermission below follows the
        /// same inversion, while CanEditDefaultMenuPermission returns the check's result unchanged.
        /// </summary>
        public bool CanEditSupportPeoplePermission => !BusinessLogic.Console.Permissions.Member.CanEditSupportPeople();
        public bool CanEditDefaultMenuPermission => BusinessLogic.Console.Permissions.Member.CanEditDefaultMenu();

        public bool CanSetMemberIdPermission => !BusinessLogic.Console.Permissions.Member.CanSetMemberId();

        #endregion

        #endregion
    }
}
