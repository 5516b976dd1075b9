/*
 * Turns call-center incoming messages into pending requests to confirm, edit or cancel factures.
 * Each message carries a server facture id, which is looked up both as a recorded facture and as a
 * temp facture. Requests take their summary values from one of the two, depending on the type.
 * GetPendingRequests filters all messages by one requested type and fills only summary fields.
 * GetPendingRequest classifies a single message by the same rule, then also builds detailed old
 * and new facture views through the two createPendingFacture overloads.
 */
using Zennenex.POS.Model;
using Zennenex.POS.Model.CallCenter;
using CallCenterIncomingMessage = Zennenex.POS.Model.CallCenterIncomingMessage;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Zennenex.POS.Business.Services
{
    public class CallCenterPendingRequestService
    {
        /// <summary>
        /// Each instance creates its own three services, and both public methods query them with
        /// the same server facture id.
        /// </summary>
        CallCenterIncomingMessageService _incomingMessageService = new CallCenterIncomingMessageService();
        TempFactureService _tempFactureService = new TempFactureService();
        FactureService _factureService = new FactureService();

        /// <summary>
        /// Reads every incoming message and does two lookups for each, so the cost grows with the
        /// message count. A request object is built for every message, but it is added only when
        /// the message's stored type fits the requested one.
        /// </summary>
        public List<PendingRequest> GetPendingRequests(PendingTypes pendingType)
        {
            List<CallCenterIncomingMessage> incomingMessages = _incomingMessageService.GetAll();
            List<PendingRequest> retObj = new List<PendingRequest>();

            foreach (CallCenterIncomingMessage incomingMessage in incomingMessages)
            {
                Facture facture = _factureService.GetByServerId(incomingMessage.ServerFactureId);
                TempFacture tempFacture = _tempFactureService.GetByServerId(incomingMessage.ServerFactureId);

                PendingRequest request = new PendingRequest();
                request.IncomingMessageId = incomingMessage.Id;
                request.ServerId = incomingMessage.ServerFactureId;
                request.PendingType = pendingType;

                if (pendingType == PendingTypes.Confirm)
                {
                    // An Edit message whose facture is not yet recorded is listed as a Confirm
                    // with FactureId 0. Both Confirm and Edit read member, region and price from
                    // the temp facture, which must exist with MemberId, RegionId and TotalPrice
                    // set, or .Value throws.
                    if (incomingMessage.PendingTypeId == (int)PendingTypes.Confirm ||
                        (incomingMessage.PendingTypeId == (int)PendingTypes.Edit && facture == null))
                    {
                        request.FactureId = 0;
                        request.MemberId = tempFacture.MemberId.Value;
                        request.MemberName = tempFacture.Member.Name;
                        request.RegionId = tempFacture.Member.RegionId.Value;
                        request.RegionName = tempFacture.Member.Region.Name;
                        request.Price = tempFacture.TotalPrice.Value;

                        retObj.Add(request);
                    }
                }
                else if (pendingType == PendingTypes.Edit)
                {
                    if (incomingMessage.PendingTypeId == (int)PendingTypes.Edit && facture != null)
                    {
                        request.FactureId = facture.Id;
                        request.MemberId = tempFacture.MemberId.Value;
                        request.MemberName = tempFacture.Member.Name;
                        request.RegionId = tempFacture.Member.RegionId.Value;
                        request.RegionName = tempFacture.Member.Region.Name;
                        request.Price = tempFacture.TotalPrice.Value;

                        retObj.Add(request);
                    }
                }
                else if (pendingType == PendingTypes.Cancel)
                {
                    // Cancel needs a recorded facture and takes every summary value from it, so
                    // the temp facture is not read here.
                    if (incomingMessage.PendingTypeId == (int)PendingTypes.Cancel && facture != null)
                    {
                        request.FactureId = facture.Id;
                        request.MemberId = facture.MemberId.Value;
                        request.MemberName = facture.Member.Name;
                        request.RegionId = facture.Member.RegionId.Value;
                        request.RegionName = facture.Member.Region.Name;
                        request.Price = facture.TotalPrice.Value;

                        retObj.Add(request);
                    }
                }
            }

            return retObj;
        }

        /// <summary>
        /// Unlike the list method, the type comes from the message itself rather than from the
        /// caller, and the result also carries detail views.
        /// </summary>
        public PendingRequest GetPendingRequest(int incommingMessageId)
        {
            CallCenterIncomingMessage incomingMessage = _incomingMessageService.Get(incommingMessageId);

            PendingRequest request = new PendingRequest();
            request.IncomingMessageId = incomingMessage.Id;
            request.ServerId = incomingMessage.ServerFactureId;

            Facture facture = _factureService.GetByServerId(incomingMessage.ServerFactureId);
            TempFacture tempFacture = _tempFactureService.GetByServerId(incomingMessage.ServerFactureId);

            switch (incomingMessage.PendingTypeId)
            {
                case (int)PendingTypes.Confirm:
                    request.PendingType = PendingTypes.Confirm;
                    break;
                case (int)PendingTypes.Edit:
                    // Example: for an Edit message whose facture lookup returns null, the type
                    // becomes Confirm, FactureId is 0 and only NewFacture is built.
                    if (facture == null)
                        request.PendingType = PendingTypes.Confirm;
                    else
                        request.PendingType = PendingTypes.Edit;
                    break;
                case (int)PendingTypes.Cancel:
                    request.PendingType = PendingTypes.Cancel;
                    break;
            }

            PendingTypes pendingType = request.PendingType;

            // Edit and Cancel read facture.Id, which throws if no recorded facture exists. Only
            // Cancel takes member, region and price from the recorded facture; the other types
            // take them from the temp facture.
            request.FactureId = (pendingType == PendingTypes.Confirm ? 0 : facture.Id);
            request.MemberId = (pendingType == PendingTypes.Cancel ? facture.MemberId.Value : tempFacture.MemberId.Value);
            request.MemberName = (pendingType == PendingTypes.Cancel ? facture.Member.Name : tempFacture.Member.Name);
            request.RegionId = (pendingType == PendingTypes.Cancel ? facture.Member.RegionId.Value : tempFacture.Member.RegionId.Value);
            request.RegionName = (pendingType == PendingTypes.Cancel ? facture.Member.Region.Name : tempFacture.Member.Region.Name);
            request.Price = (pendingType == PendingTypes.Cancel ? facture.TotalPrice.Value : tempFacture.TotalPrice.Value);

            // Confirm gets only the temp facture's view, Cancel only the recorded one's, and Edit
            // gets both.
            switch (pendingType)
            {
                case PendingTypes.Confirm:
                    request.NewFacture = createPendingFacture(tempFacture);
                    break;
                case PendingTypes.Edit:
                    request.OldFacture = createPendingFacture(facture);
                    request.NewFacture = createPendingFacture(tempFacture);
                    break;
                case PendingTypes.Cancel:
                    request.OldFacture = createPendingFacture(facture);
                    break;
            }

            return request;
        }

        /// <summary>
        /// Builds a detail view of a recorded facture, and null gives an empty PendingFacture.
        /// Missing delivery and discount amounts become 0, while TaxPercent, TotalPrice, MemberId
        /// and RegionId must have values.
        /// </summary>
        private PendingFacture createPendingFacture(Facture facture)
        {
            if (facture == null)
                return new PendingFacture();

            PendingFacture pendingFacture = new PendingFacture()
            {
                Id = facture.Id,
                DeliveryPaymentPrice = facture.DeliveryPaymentPrice ?? 0,
                DiscountPercent = facture.DiscountPercent ?? 0,
                DiscountPrice = facture.DiscountPrice ?? 0,
                MemberId = facture.MemberId.Value,
                MemberName = facture.Member.Name,
                RegionId = facture.Member.RegionId.Value,
                RegionName = facture.Member.Region.Name,
                TaxPercent = facture.TaxPercent.Value,
                TotalPrice = facture.TotalPrice.Value,
            };

            // Each line item is copied with its quantity negated, for example 2 becomes -2.
            foreach (FactureContainer fc in facture.FactureContainers)
            {
                PendingFactureContainer pendingFactureContainer = new PendingFactureContainer()
                {
                    WareId = fc.WareId.Value,
                    WareName = fc.Ware.Name,
                    Quantity = -fc.Quantity.Value
                };

                StringBuilder fcDescriptions = new StringBuilder();

                foreach (FactureContainerDescription fcd in fc.FactureContainerDescriptions)
                {
                    // Named descriptions are joined with a " - " separator; the free text is put
                    // first and the whole is wrapped in brackets.
                    fcDescriptions.Append(fcd.Description.Name + " - ");
                }

                if (fcDescriptions.Length > 0)
                {
                    // Drops the trailing separator left by the loop, which is three characters
                    // long.
                    fcDescriptions.Remove(fcDescriptions.Length - 3, 3);

                    // Example: the names Spicy and Large with free text "no onion" give "(no onion
                    // - Spicy - Large)", and with no free text they give "(Spicy - Large)".
                    if (!string.IsNullOrEmpty(fc.Descriptions))
                        fcDescriptions.Insert(0, fc.Descriptions + " - ");

                    fcDescriptions.Insert(0, "(");
                    fcDescriptions.Append(")");
                }
                else
                    fcDescriptions.Append(fc.Descriptions);

                // If no names exist and the free text is null or empty, the builder stays empty,
                // so the original value is kept and null stays null.
                pendingFactureContainer.Descriptions = fcDescriptions.Length > 0 ? fcDescriptions.ToString() : fc.Descriptions;

                pendingFacture.FactureContainers.Add(pendingFactureContainer);
            }

            return pendingFacture;
        }

        /// <summary>
        /// Builds the same view for a temp facture but has no null guard. Delivery, discount and
        /// tax values are copied without defaulting, and MemberId, RegionId and TotalPrice still
        /// need values.
        /// </summary>
        private PendingFacture createPendingFacture(TempFacture facture)
        {
            PendingFacture pendingFacture = new PendingFacture()
            {
                Id = facture.Id,
                DeliveryPaymentPrice = facture.DeliveryPaymentPrice,
                DiscountPercent = facture.DiscountPercent,
                DiscountPrice = facture.DiscountPrice,
                MemberId = facture.MemberId.Value,
                MemberName = facture.Member.Name,
                RegionId = facture.Member.RegionId.Value,
                RegionName = facture.Member.Region.Name,
                TaxPercent = facture.TaxPercent,
                TotalPrice = facture.TotalPrice.Value,
            };

            foreach (TempFactureContainer fc in facture.TempFactureContainers)
            {
                PendingFactureContainer pendingFactureContainer = new PendingFactureContainer()
                {
                    WareId = fc.WareId,
                    WareName = fc.Ware.Name,
                    Quantity = -fc.Quantity
                };

                StringBuilder fcDescriptions = new StringBuilder();

                foreach (TempFactureContainerDescription fcd in fc.TempFactureContainerDescriptions)
                {
                    fcDescriptions.Append(fcd.Description.Name + " - ");
                }

                // Descriptions follow the same bracket and separator rule as the recorded-facture
                // overload.
                if (fcDescriptions.Length > 0)
                {
                    fcDescriptions.Remove(fcDescriptions.Length - 3, 3);

                    if (!string.IsNullOrEmpty(fc.Descriptions))
                        fcDescriptions.Insert(0, fc.Descriptions + " - ");

                    fcDescriptions.Insert(0, "(");
                    fcDescriptions.Append(")");
                }
                else
                    fcDescriptions.Append(fc.Descriptions);

                pendingFactureContainer.Descriptions = fcDescriptions.Length > 0 ? fcDescriptions.ToString() : fc.Descriptions;

                pendingFacture.FactureContainers.Add(pendingFactureContainer);
            }

            return pendingFacture;
        }
    }
}
