using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using Zennenex.Infrastructure.UserInterface.WinForms.Common;
using Zennenex.POS.LORVIROComponents.Reservation;
using Zennenex.POS.Model.Sales.EntityModels;

// WinForms under Mono is not thread-safe: the forms of these tests are made one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ConsoleParts.Tests
{
    public class ReservationFormTests
    {
        // The form's own pickers are protected; the test form fills a booking for tomorrow, 18:00 to 20:00.
        private class TestReservationFrm : AddEditReservationFrm
        {
            public TestReservationFrm() : base(new Facture(), FormActionType.SaveNew)
            {
                // Date and both times are on tomorrow's date.
                var tomorrow = DateTime.Today.AddDays(1);
                datePickerDate.Value = tomorrow;
                timePickerFromTime.Value = tomorrow.AddHours(18);
                TimePickerToTime.Value = tomorrow.AddHours(20);
            }

            public void SetTimes(int fromHour, int toHour)
            {
                // An hour of 24 lands on 00:00 the day after tomorrow.
                timePickerFromTime.Value = DateTime.Today.AddDays(1).AddHours(fromHour);
                TimePickerToTime.Value = DateTime.Today.AddDays(1).AddHours(toHour);
            }

            public void Fill(string name, string tel)
            {
                Controls.Find("textBoxReserverName", true)[0].Text = name;
                Controls.Find("textBoxReserverTel", true)[0].Text = tel;
            }

            // What OK checks before it saves, and the message it would show.
            public string Refusal()
            {
                // CanSaveReservation and ErrorMessage are non-public and read by name. Renaming
                // either makes these tests throw.
                var canSave = (bool)typeof(AddEditReservationFrm).GetProperty("CanSaveReservation", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this);
                return canSave ? null : (string)typeof(AddEditReservationFrm).GetField("ErrorMessage", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this);
            }
        }

        [Fact]
        public void FilledBookingIsAcceptedAndEndBeforeStartIsRefused()
        {
            using (var form = new TestReservationFrm())
            {
                form.Fill("Rahimi", "02188776655");
                Assert.Null(form.Refusal());
                // 21:00 to 20:00 ends before it starts.
                form.SetTimes(21, 20);
                Assert.Equal("تاریخ شروع رزرو نمی تواند قبل از تاریخ پایان رزرو باشد", form.Refusal());
            }
        }

        [Fact]
        public void EndPastMidnightIsRefusedAsItIsStoredOnTheStartDay()
        {
            using (var form = new TestReservationFrm())
            {
                form.Fill("Rahimi", "02188776655");
                // The end, 00:00 after the booking day, is refused like an end before the start.
                form.SetTimes(22, 24);
                Assert.Equal("تاریخ شروع رزرو نمی تواند قبل از تاریخ پایان رزرو باشد", form.Refusal());
            }
        }

        [Fact]
        public void EmptyGuestCountIsRefusedNotParsed()
        {
            using (var form = new TestReservationFrm())
            {
                form.Fill("Rahimi", "02188776655");
                form.Controls.Find("textBoxGuestCount", true)[0].Text = "";
                // This message ends in a newline and must match exactly.
                Assert.Equal("تعداد مهمانان به صورت صحیح وارد نشده است\n", form.Refusal());
            }
        }

        [Fact]
        public void NameIsRequired()
        {
            using (var form = new TestReservationFrm())
            {
                // A name of only spaces counts as empty.
                form.Fill("  ", "02188776655");
                Assert.Equal("نام رزرو کننده باید وارد شود", form.Refusal());
            }
        }

        [Fact]
        public void PhoneNeedsEightCharacters()
        {
            using (var form = new TestReservationFrm())
            {
                // Seven characters, one short of the eight required.
                form.Fill("Rahimi", "8877665");
                Assert.Equal("شماره تلفن نامعتبر می\u200Cباشد", form.Refusal());
            }
        }
    }
}
