// Stands in for the outside (Persian) date picker control System.Windows.Forms.DatePicker, not served:
// the standard DateTimePicker with its Value, text and data binding. Like that control, it takes a
// designer caption ("datePicker1") as Text without changing its date; a date text sets the date.
namespace System.Windows.Forms
{
    public class DatePicker : DateTimePicker
    {
        public override string Text
        {
            get { return base.Text; }
            set
            {
                DateTime date;
                if (string.IsNullOrEmpty(value) || DateTime.TryParse(value, out date))
                    base.Text = value;
            }
        }
    }
}
