/*
 * Update outcome sent through LogUpdateInput: customer and computer, old and new version numbers,
 * success and the log text.
 */
namespace Zennenex.POS.UpdateManager.ServiceClient.ZennenexUpdateServer.Model
{
    public class UpdateLog
    {
        public string CustomerId { get; set; }
        public string ComputerName { get; set; }
        public int OldApplicationVersionNumber { get; set; }
        public int NewApplicationVersionNumber { get; set; }
        public bool Succeeded { get; set; }
        public string Log { get; set; }
    }
}
