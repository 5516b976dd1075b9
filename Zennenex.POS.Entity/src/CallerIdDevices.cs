/*
 * Describes a caller id device on a port of a named computer, with its device type, line count and
 * a LatestChange value.
 */
namespace Zennenex.POS.Entity
{
    public partial class CallerIdDevices
    {
        public int Id { get; set; }
        public int DeviceType { get; set; }
        public string Port { get; set; }
        public int LineCount { get; set; }
        public string ComputerName { get; set; }
        public int LatestChange { get; set; }
    }
}
