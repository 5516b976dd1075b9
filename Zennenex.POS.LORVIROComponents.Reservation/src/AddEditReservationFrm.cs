/*
 * Collects a reservation from a dialog, checks it, and hands it to the reservation service
 * together with the items of the facture passed into the constructor. Load fills the ceremony-type
 * list and, for a new reservation, seeds the date, time and alarm pickers from the current clock.
 * On OK, the CanSave* properties run in a fixed order and write the first failure into
 * ErrorMessage. When they pass, setReservationInfo copies the fields into _reservation, may open a
 * payment dialog for the earnest money, copies the facture's containers and calls Add. The
 * earnest-money box is kept reformatted by several TextChanged handlers, which also set the flag
 * that decides whether earnest-money date and user are stamped.
 */
using Zennenex.Infrastructure.UserInterface.WinForms.Common;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.Model;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.POS.Security.Business.Shared;
using Zennenex.POS.SettingController.Business;
using Zennenex.POS.Sales.Business;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Zennenex.POS.LORVIROComponents.Reservation
{
    public partial class AddEditReservationFrm : Form
    {
        /// <summary>
        /// Holds the reservation being built; it is created empty in the constructor and filled
        /// only in setReservationInfo.
        /// </summary>
        private Model.Sales.EntityModels.Reservation _reservation;
        /// <summary>
        /// Source of the member, service tax, discount and container lines that are copied onto the
        /// reservation.
        /// </summary>
        private Model.Sales.EntityModels.Facture _facture;
        /// <summary>
        /// Bound as the ceremony combo's data source, so SelectedValue on OK is an Id from this
        /// list.
        /// </summary>
        private List<ReservationCermonyType> _cermonyTypes;
        
        /// <summary>
        /// Set by the earnest-money TextChanged handler whenever the box text is anything other
        /// than "0"; when true on save, the earnest-money date and user are stamped.
        /// </summary>
        private bool IsEarnestMoneyChanged=false;
        public AddEditReservationFrm(Facture facture, FormActionType action)
        {
            InitializeComponent();
            // Runs after InitializeComponent, so the connection string coming from the current
            // settings replaces the one set up by the designer.
            sqlConnection1.ConnectionString = Services.CurrentSettings.ConnectionString;
            _reservation = new Model.Sales.EntityModels.Reservation();
            _facture = facture;
            Action = action;
            
        }

       
        /// <summary>
        /// Filled by the CanSave* checks and shown in the error box when saving is refused.
        /// </summary>
        string ErrorMessage = "";
        public bool IsTouchScreenEnable
        {
            get;
            set;
        }
        public FormActionType Action
        {
            get
            {
                return action;
            }
            set
            {
                action = value;
            }
        }

        #region Check Save

        /// <summary>
        /// The &amp;&amp; chain stops at the first check that fails, so ErrorMessage holds at most
        /// one message per attempt. For example, a blank name plus a bad phone number reports only
        /// the name. The order given here decides which message the user sees.
        /// </summary>
        private bool CanSaveReservation
        {
            get
            {
                // Cleared first so a message from an earlier OK click is not shown again.
                this.ErrorMessage = "";
                return CanSaveDates && CanSaveEarnestMoney && CanSaveReserverName && CanSaveExtraPercent && CanSaveFactureOutput && CanSaveTell && CanSaveGuestCount;
            }
        }

        private bool CanSaveGuestCount
        {
            get
            {
                int guestCount;
                // Any integer passes here, including 0 and negative values; this check is what
                // lets setReservationInfo call int.Parse on the same text without a try.
                if (!int.TryParse(this.textBoxGuestCount.Text, out guestCount))
                {
                    this.ErrorMessage += "تعداد مهمانان به صورت صحیح وارد نشده است\n";
                    return false;
                }
                return true;
            }
        }

        private bool CanSaveExtraPercent
        {
            get 
            {
                try
                {
                    // Only the upper bound is checked: "150" fails, "-5" and "0" pass, and text
                    // that is not an integer fails through the catch with the same message.
                    if ( int.Parse(this.textBoxExtraPercent.Text) > 100 )
                    {
                        this.ErrorMessage += "درصد رزرو به صورت صحیح وارد نشده است\n";
                        return false;
                    }
                    return true;
                }
                catch
                {
                    this.ErrorMessage += "درصد رزرو به صورت صحیح وارد نشده است\n";
                    return false;
                }
            }
        }

        private bool CanSaveDates
        {
            get
            {
                // Both bounds share the date from datePickerDate and differ only in time, so an
                // end time earlier than now on today's date is already rejected here.
                if (this.ReserveToDateTime < System.DateTime.Now)
                {
                    this.ErrorMessage += "تاریخ رزرو نمی تواند مربوط به گذشته باشد";
                    return false;
                }
                // This compares the combined date and time properties that are stored.
                if (this.ReserveToDateTime < this.ReserveFromDateTime)
                {
                    this.ErrorMessage += "تاریخ شروع رزرو نمی تواند قبل از تاریخ پایان رزرو باشد";
                    return false;
                }
                if (Action == FormActionType.Edit)
                {
                    if (this.ReserveFromDateTime == _reservation.FromDate && this.ReserveToDateTime == _reservation.ToDate)
                    {
                        return true;
                    }
                }
                return true;
            }
        }

        private bool CanSaveEarnestMoney
        {
            get
            {
                try
                {
                    // The converted value is thrown away; the call is made only to find out
                    // whether the settings helper can parse the text without throwing.
                    Services.CurrentSettings.getNumberFromCommaDelimitedString(this.textBoxEarnestMoney.Text).ToString();
                    return true;
                }
                catch
                {
                    this.ErrorMessage += "بیعانه به صورت صحیح وارد نشده است";
                    return false;
                }
            }
        }

        private bool CanSaveReserverName
        {
            get
            {
                if (string.IsNullOrEmpty(this.textBoxReserverName.Text.Trim()))
                {
                    this.ErrorMessage += "نام رزرو کننده باید وارد شود";
                    return false;
                }
                return true;
            }
        }
        private bool CanSaveTell
        {
            get
            {
                // The length test uses the untrimmed text, while the emptiness test uses the
                // trimmed text: "1234567" (7 characters) fails, and "12345678" passes.
                if (!string.IsNullOrEmpty(this.textBoxReserverTel.Text.Trim()) && this.textBoxReserverTel.Text.Length >= 8)
                {
                    return true;
                }
                this.ErrorMessage += "شماره تلفن نامعتبر می\u200Cباشد";
                return false;
            }
        }
        private bool CanSaveFactureOutput
        {
            get
            {
                return true;
            }
        }

        #endregion

        #region Property

        private DateTime ReserveFromDateTime
        {
            get
            {
                // Takes the year, month and day from the date picker and the hour, minute and
                // second from the from-time picker, so each picker adds only its own part.
                return new DateTime(
                               this.datePickerDate.Value.Year,
                               this.datePickerDate.Value.Month,
                                this.datePickerDate.Value.Day,

                               this.timePickerFromTime.Value.Hour,
                               this.timePickerFromTime.Value.Minute,
                               this.timePickerFromTime.Value.Second
                            );
            }
            // Writes the whole value into both pickers; the getter reads back only the date from
            // one picker and only the time from the other.
            set
            {
                this.datePickerDate.Value = value;

                this.timePickerFromTime.Value = value;
            }
        }
        private DateTime ReserveToDateTime
        {
            get
            {
                // Shares the date picker with ReserveFromDateTime, so both ends of a reservation
                // always fall on the same calendar day.
                return new DateTime(
                               this.datePickerDate.Value.Year,
                               this.datePickerDate.Value.Month,
                                this.datePickerDate.Value.Day,

                               this.TimePickerToTime.Value.Hour,
                               this.TimePickerToTime.Value.Minute,
                               this.TimePickerToTime.Value.Second
                            );
            }
            set
            {
                this.datePickerDate.Value = value;

                this.TimePickerToTime.Value = value;
            }
        }
        private DateTime AlarmDate
        {
            get
            {
                // Combines the alarm date picker with the alarm time picker in the same way as the
                // reservation bounds; setReservationInfo reads it only when the alarm box is
                // ticked.
                return new DateTime(
                               this.datePickerAlarm.Value.Year,
                               this.datePickerAlarm.Value.Month,
                                this.datePickerAlarm.Value.Day,

                               this.timePickerAlarm.Value.Hour,
                               this.timePickerAlarm.Value.Minute,
                               this.timePickerAlarm.Value.Second
                            );
            }
            set
            {
                this.datePickerAlarm.Value = value;

                this.timePickerAlarm.Value = value;
            }
        }


        FormActionType action;

        #endregion


        private void AddEditReservationFrm_Load(object sender, EventArgs e)
        {
            this.initForm();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Checked before the other validations because setReservationInfo reads SelectedValue
            // without a null check.
            if (this.comboBoxCeremonyType.SelectedItem == null)
            {
                MessageBox.Show("باید نوع مراسم را انتخاب کنید", "Zennenex POS");
                return;
            }
            if (this.Action == FormActionType.SaveNew || this.Action == FormActionType.Edit)
            {
                // Reading this property first resets and then rebuilds ErrorMessage, so the
                // message shown in the else branch belongs to this click.
                if (this.CanSaveReservation)
                {
                    setReservationInfo();

                    // Set only after setReservationInfo returns, so an exception from the payment
                    // dialog or the service leaves the dialog open without an OK result.
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    MessageBox.Show(this.ErrorMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        private void setReservationInfo()
        {
            ISecurityService securityService = Controller.GetService<ISecurityService>();

            // Creation time and creating user are written only for a new reservation; in Edit mode
            // whatever values _reservation already holds are kept.
            if (this.Action == FormActionType.SaveNew)
            {
                this._reservation.CreatedOn = System.DateTime.Now;
                this._reservation.UserId = securityService.CurrentUser.Id;                
            }
            this._reservation.EarnestMoney = Services.CurrentSettings.getNumberFromCommaDelimitedString(this.textBoxEarnestMoney.Text);
            this._reservation.FromDate = this.ReserveFromDateTime;
            this._reservation.ToDate = this.ReserveToDateTime;
            this._reservation.IsActive = true;
            this._reservation.IsDone = false;
            this._reservation.Address = this.textBoxReserverAddress.Text;
            this._reservation.Mobile = this.textBoxReserverMobile.Text;
            this._reservation.ReservationName = this.textBoxReserverName.Text;
            this._reservation.Tell = this.textBoxReserverTel.Text;
            this._reservation.IsSaloon = radioButtonSaloon.Checked;
            this._reservation.IsAlarmActive = checkBoxAlarm.Checked;
            // Safe only because CanSaveGuestCount and CanSaveExtraPercent (used for the parse
            // further down) already parsed the same text during the OK click.
            this._reservation.GuestCount = int.Parse(textBoxGuestCount.Text);
            this._reservation.Description = textBoxDescription.Text;
            _reservation.NationalCode = this.textBoxReserverMellicode.Text;
            // The combo is bound with ValueMember "Id" in initForm, so SelectedValue is the
            // ceremony-type Id, which is converted to an int through its string form.
            _reservation.CeremonyTypeId = Convert.ToInt32(comboBoxCeremonyType.SelectedValue.ToString());

            // The date and user are taken from this moment and the current user, not from when the
            // amount was typed.
            if (this.IsEarnestMoneyChanged)
            {
                _reservation.EarnestMoneyDate = System.DateTime.Now;
                _reservation.EarnestMoneyUserId = securityService.CurrentUser.Id;
            }
            if (this.checkBoxAlarm.Checked)
            {
                this._reservation.AlarmDate = this.AlarmDate;
            }
            // Only facture values that have a value are copied; when one is null, the field
            // already on _reservation is left unchanged.
            if (this._facture.MemberId.HasValue)
            {
                this._reservation.MemberId = this._facture.MemberId;
            }
            if (this._facture.ServiceTaxPercent.HasValue)
            {
                this._reservation.Service = this._facture.ServiceTaxPercent;
            }
            if (this._facture.DiscountPrice.HasValue)
            {
                this._reservation.Discount = this._facture.DiscountPrice;
            }
            this._reservation.ExtraPercent = int.Parse(this.textBoxExtraPercent.Text);
            ///Pay of 
            if (this._reservation.EarnestMoney > 0)
            {
                // The whole earnest amount is offered as both total and bank share; the dialog may
                // split it between the bank and a company card.
                ComplexPayOffFrm frm = new ComplexPayOffFrm();
                frm.TotalPrice = this._reservation.EarnestMoney; 
                frm.BankPrice = this._reservation.EarnestMoney;
                frm.ShowDialog();
                // If the payment dialog is cancelled, none of the bank or card fields are written,
                // but the reservation is still saved with its earnest amount.
                if (frm.DialogResult == DialogResult.OK)
                {
                    if (frm.selectedBankRow != null)
                    {
                        _reservation.BankPosPrice = frm.BankPrice;
                        _reservation.BankPosId = frm.selectedBankRow.Id;
                    }
                    else
                    {
                        _reservation.BankPosPrice = 0;
                    }
                    if (frm.selectedCompanyCardRow != null)
                    {
                        _reservation.CompanyCardId = frm.selectedCompanyCardRow.Id;
                        _reservation.CompanyCardPrice = frm.CompanyCardPrice;
                    }
                    else
                    {
                        _reservation.CompanyCardPrice = 0;
                    }
                }
            }
            IReservationService reservationService = Controller.GetService<IReservationService>();

            // Each facture line becomes one reservation line; a null id or quantity becomes 0, and
            // a negative quantity is made positive, so -3 is stored as 3.
            foreach (FactureContainer container in this._facture.FactureContainers)
            {
                _reservation.ReservationContainers.Add(new ReservationContainer()
                {
                    MenuId = container.MenuId.GetValueOrDefault(),
                    Quantity = container.Quantity.GetValueOrDefault() < 0 ? -1 * container.Quantity.GetValueOrDefault() : container.Quantity.GetValueOrDefault(),
                    WareId = container.WareId.GetValueOrDefault()
                });
            }
            // Gets the reservation together with all of the fields and containers set above.
            reservationService.Add(this._reservation);
            
        }

        private void initForm()
        {
            IReservationCermonyTypeService cermonyTypeService = Controller.GetService<IReservationCermonyTypeService>();
            
            

            _cermonyTypes = cermonyTypeService.GetAll();
            // Bound here at load time, so the DisplayMember and ValueMember below replace the
            // column-path ValueMember set by the designer.
            comboBoxCeremonyType.DataSource = _cermonyTypes;
            comboBoxCeremonyType.DisplayMember = "Name";
            comboBoxCeremonyType.ValueMember = "Id";


            // Every action other than SaveNew takes the edit path.
            if (this.Action == FormActionType.SaveNew)
            {
                this.initFormForAdd();
            }
            else
            {
                this.initFormForEdit();
            }

        }
        private void initFormForEdit()
        {
        }

        /// <summary>
        /// نمایش اطلاعات در حالت جدید
        /// </summary>
        private void initFormForAdd()
        {
            this.datePickerDate.Value = System.DateTime.Now;
        
            // Cuts the current time down to the whole hour: at 14:37 the start becomes 14:00:00,
            // the alarm 13:30 and the end 16:00.
            this.timePickerFromTime.Value = new DateTime(
                System.DateTime.Now.Year,
                System.DateTime.Now.Month,
                System.DateTime.Now.Day,
                System.DateTime.Now.Hour, 0, 0);
            this.datePickerAlarm.Value = System.DateTime.Now;
            this.timePickerAlarm.Value = this.timePickerFromTime.Value.AddMinutes(-30);
            // ReserveToDateTime reads back only the time part of this value, so if adding two
            // hours rolls over to the next day, the date that is kept is the one in
            // datePickerDate.
            this.TimePickerToTime.Value = this.timePickerFromTime.Value.AddHours(2);
        }

        #region  TextBoxEarnestMoney
        /// <summary>
        /// Only digits and backspace are let through. Pasted text skips this check and is
        /// reformatted in TextChanged instead.
        /// </summary>
        private void textBoxEarnestMoney_KeyPress(object sender, KeyPressEventArgs e)
        {
            string digits = "1234567890";
            // Keys.Back cast to char is the backspace character, so deletion still works; setting
            // Handled drops every other key, including commas and minus signs.
            if (!digits.Contains(e.KeyChar.ToString()) && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
            }
        }
        #endregion

        #region groupBoxAlarm

        private void checkBoxAlarm_CheckedChanged(object sender, EventArgs e)
        {
            // Turns the alarm pickers on and off together with the check box, so AlarmDate is
            // edited only while it will be saved.
            this.datePickerAlarm.Enabled = this.checkBoxAlarm.Checked;
            this.timePickerAlarm.Enabled = this.checkBoxAlarm.Checked;
        }

        #endregion

        #region GroupReceiverAccount

        private void radioButtonSaloon_CheckedChanged(object sender, EventArgs e)
        {
            // Shows the saloon group only while the saloon option is selected; the courier option
            // starts out checked, so the group starts hidden.
            this.groupBoxSaloon.Visible = this.radioButtonSaloon.Checked;
        }

        #endregion

        #region GroupRecieptBill

        #region groupBoxReserveDate

        private void datePickerFromDate_Leave(object sender, EventArgs e)
        {
            // Moves the alarm to 30 minutes before the combined start date and time; a 09:15 start
            // gives a 08:45 alarm.
            this.datePickerAlarm.Value = this.ReserveFromDateTime.AddMinutes(-30);
        }

        private void timePickerFromTime_Leave(object sender, EventArgs e)
        {
            // Only the time part changes here; the alarm date picker keeps its own date.
            this.timePickerAlarm.Value = this.timePickerFromTime.Value.AddMinutes(-30);
        }


        #endregion

        private void checkBoxAlarm_CheckedChanged_1(object sender, EventArgs e)
        {
            // Same enabling rule as checkBoxAlarm_CheckedChanged; this is the handler the designer
            // wires to the check box.
            this.datePickerAlarm.Enabled = this.checkBoxAlarm.Checked;
            this.timePickerAlarm.Enabled = this.checkBoxAlarm.Checked;
        }
        private void textBoxEarnestMoney_TextChanged_1(object sender, EventArgs e)
        {
            try
            {
                // Reads the amount without commas, turns it back into a number and reformats it
                // through the settings helper, then moves the caret to the end so typing continues
                // after the last digit.
                this.textBoxEarnestMoney.Text = Services.CurrentSettings.getCommaDelimitedString(Services.CurrentSettings.getNumberFromCommaDelimitedString(this.textBoxEarnestMoney.Text).ToString());
                this.textBoxEarnestMoney.SelectionStart = this.textBoxEarnestMoney.Text.Length;
            }
            catch
            {
            }
            // The flag is set from the text as it stands after reformatting; if the helper threw,
            // the text as typed is tested instead, and clearing the box back to "0" clears the
            // flag.
            if (this.textBoxEarnestMoney.Text != "0")
            {
                this.IsEarnestMoneyChanged = true;
            }
            else
            {
                this.IsEarnestMoneyChanged = false;
            }
        }

        private void textBoxGuestCount_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Changing the guest count reformats the earnest-money box, not this box, using
                // the same steps as the earnest-money handler.
                this.textBoxEarnestMoney.Text = Services.CurrentSettings.getCommaDelimitedString(Services.CurrentSettings.getNumberFromCommaDelimitedString(this.textBoxEarnestMoney.Text).ToString());
                this.textBoxEarnestMoney.SelectionStart = this.textBoxEarnestMoney.Text.Length;
            }
            catch
            {
            }
        }

        private void textBoxReserverMobile_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Also reformats only the earnest-money box; the mobile text is left as typed.
                this.textBoxEarnestMoney.Text = Services.CurrentSettings.getCommaDelimitedString(Services.CurrentSettings.getNumberFromCommaDelimitedString(this.textBoxEarnestMoney.Text).ToString());
                this.textBoxEarnestMoney.SelectionStart = this.textBoxEarnestMoney.Text.Length;
            }
            catch
            {
            }
        }

        private void textBoxReserverTel_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Also reformats only the earnest-money box; CanSaveTell checks the phone text
                // later, on OK.
                this.textBoxEarnestMoney.Text = Services.CurrentSettings.getCommaDelimitedString(Services.CurrentSettings.getNumberFromCommaDelimitedString(this.textBoxEarnestMoney.Text).ToString());
                this.textBoxEarnestMoney.SelectionStart = this.textBoxEarnestMoney.Text.Length;
            }
            catch
            {
            }
        }

        private void textBoxReserverMellicode_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Also reformats only the earnest-money box; the national code is copied unchecked
                // into NationalCode on save.
                this.textBoxEarnestMoney.Text = Services.CurrentSettings.getCommaDelimitedString(Services.CurrentSettings.getNumberFromCommaDelimitedString(this.textBoxEarnestMoney.Text).ToString());
                this.textBoxEarnestMoney.SelectionStart = this.textBoxEarnestMoney.Text.Length;
            }
            catch
            {
            }
        }



        #endregion



    }
}
