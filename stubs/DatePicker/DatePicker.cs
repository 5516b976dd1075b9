// Stands in for the outside (Persian) date picker control System.Windows.Forms.DatePicker, not served:
// the standard DateTimePicker with its Value, text and data binding.
namespace System.Windows.Forms
{
    public class DatePicker : DateTimePicker
    {
    }
}
