using System;

namespace Zennenex.POS.Model.OnlineUpdate
{
    /// <summary>
    /// One upgrade of an installation: the versions it went between and the last ids at that time.
    /// </summary>
    public class UpgradeLog
    {
        public int Id { get; set; }

        public DateTime Date { get; set; }

        public int? UserId { get; set; }

        public string ComputerName { get; set; }

        public string FromVersion { get; set; }

        public int FromVersionNumber { get; set; }

        public string ToVersion { get; set; }

        public int ToVersionNumber { get; set; }

        public int LastFactureId { get; set; }

        public int LastAccountingBillId { get; set; }

        public int LastArticleId { get; set; }
    }
}
