/*
 * Summarizes one facture for a list view, with member, region, user and branch data. It derives
 * display text for the facture's state, its time, and the reject reason and description of its
 * latest stage. Equality compares Id alone.
 */
using System;

namespace Zennenex.POS.Model.CallCenter
{
    public class FactureSummary : IEquatable<FactureSummary>
    {
        public int Id { get; set; }
        public DateTime? Date { get; set; }
        public int UserId { get; set; }
        public string UserName { get; set; }
        public int MemberId { get; set; }
        public string MemberName { get; set; }
        public int RegionId { get; set; }
        public string RegionName { get; set; }
        public bool IsEdited { get; set; }

        public string AddRejectReasonName { get; set; }
        public string AddRejectDescription { get; set; }
        public string EditRejectReasonName { get; set; }
        public string EditRejectDescription { get; set; }

        public int BranchId { get; set; }
        public string BranchName { get; set; }

        public bool IsDeleted { get; set; }

        /// <summary>
        /// Joins id and name, so id 12 gives "12 - " followed by the name.
        /// </summary>
        public string Member => $"{MemberId} - {MemberName}";

        public string Version
        {
            get
            {
                // IsDeleted is checked before IsEdited, so a facture that is both deleted and
                // edited gets the first label.
                if (IsDeleted)
                    return "حذف";

                if (IsEdited)
                    return "تصحیح";

                return "جدید";
            }
        }

        public string Time
        {
            get
            {
                if (!Date.HasValue)
                    return "--";

                // hh is the 12-hour clock with no AM/PM marker, so 14:05 and 02:05 both show
                // "02:05".
                return Date.Value.ToString("hh:mm");
            }
        }

        public string RejectReasonName
        {
            get
            {
                // Uses the edit-stage reason when IsEdited is set and the add-stage one otherwise;
                // IsDeleted plays no part in the choice.
                if (IsEdited)
                    return EditRejectReasonName;

                return AddRejectReasonName;
            }
        }

        public string RejectDescription
        {
            get
            {
                // Uses the same rule as RejectReasonName, so reason and description always come
                // from the same stage.
                if (IsEdited)
                    return EditRejectDescription;

                return AddRejectDescription;
            }
        }

        public bool Equals(FactureSummary other)
        {
            return other != null && Id == other.Id;
        }
    }
}
