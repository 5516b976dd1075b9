/*
 * Describes a caller id device on a named computer, with its type, port, line count and
 * LatestChange value, none of which is nullable.
 */
namespace Zennenex.POS.Data.DataModel
{
    public class CallerIdDevices
    {
        public int Id { get; set; }
        public int DeviceType { get; set; }
        public string Port { get; set; }
        public int LineCount { get; set; }
        public string ComputerName { get; set; }
        public int LatestChange { get; set; }
    }
}
