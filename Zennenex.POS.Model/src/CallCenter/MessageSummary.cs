/*
 * Summarizes one outgoing message for display, with its branch, send status and try count.
 * MessageType maps the numeric type id to a label, and equality uses Id alone.
 */
using System;

namespace Zennenex.POS.Model.CallCenter
{
    public class MessageSummary : IEquatable<MessageSummary>
    {
        public int Id { get; set; }

        public int MessageTypeId { get; set; }
        public int ForeignId { get; set; }

        public DateTime CreateDate { get; set; }

        public bool IsSentSuccessful { get; set; }

        public int TryCount { get; set; }

        public int BranchId { get; set; }
        public string BranchName { get; set; }

        /// <summary>
        /// hh is the 12-hour clock without an AM/PM marker, so 13:10 shows "01:10".
        /// </summary>
        public string CreateTime => CreateDate.ToString("hh:mm");

        public string MessageType
        {
            get
            {
                // Only the three server facture codes 11, 12 and 13 get a label; any other id,
                // client codes included, yields an empty string.
                switch (MessageTypeId)
                {
                    case (int)MessageTypes.ServerFactureAdded:
                        return "جدید";

                    case (int)MessageTypes.ServerFactureEdited:
                        return "ویرایش";

                    case (int)MessageTypes.ServerFactureDeleted:
                        return "حذف";

                    default:
                        return "";
                }
            }
        }

        public bool Equals(MessageSummary other)
        {
            return other != null && Id == other.Id;
        }
    }
}
