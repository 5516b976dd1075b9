/*
 * Tracks when a branch last connected successfully and uses the current local clock to turn that
 * into elapsed time, both as display text and as whole seconds. Each getter reads DateTime.Now on
 * its own, so two reads can differ slightly. Two instances are equal when their Id values match.
 */
using System;

namespace Zennenex.POS.Model.CallCenter
{
    public class BranchStatus : IEquatable<BranchStatus>
    {
        public BranchStatus()
        {
        }

        public int Id { get; set; }
        public string Name { get; set; }
        public string IpAddress { get; set; }
        public DateTime? LastSuccessfullConnectionDate { get; set; }

        public string ElapsedTimeAfterLastSuccessfullConnection
        {
            get
            {
                if (!LastSuccessfullConnectionDate.HasValue)
                    return "--";

                var now = DateTime.Now;

                var elapsed = now.Subtract(LastSuccessfullConnectionDate.Value);

                // Days are shown only after at least one full day: 1 day 2 h 3 min 4 s gives
                // "1.02:03:04", while 2 h 3 min 4 s gives "02:03:04".
                return elapsed.Days > 0 ? elapsed.ToString(@"d\.hh\:mm\:ss") : elapsed.ToString(@"hh\:mm\:ss");
            }
        }

        public int ElapsedSecconds
        {
            get
            {
                if (!LastSuccessfullConnectionDate.HasValue)
                    return int.MaxValue;

                var now = DateTime.Now;

                // The cast drops fractional seconds, so 90.7 s gives 90.
                return (int)now.Subtract(LastSuccessfullConnectionDate.Value).TotalSeconds;
            }
        }

        public bool Equals(BranchStatus other)
        {
            return other != null && Id == other.Id;
        }
    }
}
