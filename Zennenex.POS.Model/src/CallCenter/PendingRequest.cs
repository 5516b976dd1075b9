/*
 * Describes one pending request received for a facture, with member, region, price and request
 * kind. It also holds old and new facture snapshots, which the constructor creates empty.
 */
namespace Zennenex.POS.Model.CallCenter
{
    public class PendingRequest
    {
        public PendingRequest()
        {
            OldFacture = new PendingFacture();
            NewFacture = new PendingFacture();
        }

        public int IncomingMessageId { get; set; }
        public int ServerId { get; set; }
        public int FactureId { get; set; }
        public int MemberId { get; set; }
        public string MemberName { get; set; }

        public string Member => $"{MemberId} - {MemberName}";

        public int RegionId { get; set; }
        public string RegionName { get; set; }

        public string Region => $"{RegionId} - {RegionName}";

        public int Price { get; set; }

        public PendingTypes PendingType { get; set; }

        public PendingFacture OldFacture { get; set; }
        public PendingFacture NewFacture { get; set; }

        public override bool Equals(object obj)
        {
            // A subclass instance, or any other type, is never equal, even with the same message
            // id.
            if (obj == null || obj.GetType() != GetType())
                return false;

            // Identity rests on IncomingMessageId alone, so two requests with the same id but
            // different facture data count as equal.
            return ((PendingRequest)obj).IncomingMessageId == IncomingMessageId;
        }
    }
}
