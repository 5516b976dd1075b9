/*
 * Four value type names matching String, Boolean, Int32 and Double.
 */
namespace Garnono.Core.Enums
{
    public enum SettingItemValueType
    {
        String,
        Boolean,
        Int32,
        Double
    }
}
