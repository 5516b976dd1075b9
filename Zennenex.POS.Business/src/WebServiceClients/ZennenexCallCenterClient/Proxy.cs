using System;
using System.Linq;
using System.ServiceModel;
using Zennenex.POS.Business.Services;

namespace Zennenex.POS.Business.WebServiceClients.ZennenexCallCenterClient
{
    /// <summary>
    /// A branch's call-center service, at the branch's IpAddress
    /// (http://{IpAddress}:9000/CallCenter/Client/ZennenexPosCallCenterClientService); one client a call.
    /// </summary>
    public class Proxy
    {
        public const string AddressTemplate = "http://{0}:9000/CallCenter/Client/ZennenexPosCallCenterClientService";

        /// <summary>
        /// A fresh client is built for the branch's current IpAddress on every call, so an address
        /// change takes effect on the next request.
        /// </summary>
        private static T Call<T>(int branchId, Func<IZennenexPosCallCenterClientService, T> call)
        {
            string address = string.Format(AddressTemplate, new BranchService().Get(branchId).IpAddress);
            ZennenexPosCallCenterClientServiceClient client = new ZennenexPosCallCenterClientServiceClient(new BasicHttpBinding(), new EndpointAddress(address));
            try
            {
                return call(client.Service);
            }
            finally
            {
                // Abort runs even after a successful call, closing the channel at once. An
                // exception thrown by the call still reaches the caller.
                client.Abort();
            }
        }

        public bool AreYouAlive(int branchId)
        {
            return Call(branchId, s => s.AreYouAlive());
        }

        public void AddFacture(int branchId, Model.Facture facture)
        {
            // The lambda returns true only to fit Call<T>; the value is dropped.
            Call(branchId, s => { s.AddFacture(ToFacture(facture)); return true; });
        }

        public void EditFacture(int branchId, Model.Facture facture)
        {
            Call(branchId, s => { s.EditFacture(ToFacture(facture)); return true; });
        }

        /// <summary>
        /// Nullable model values become 0, or default(DateTime) for Date, through
        /// GetValueOrDefault. For example, a null DiscountPrice is sent as 0.
        /// </summary>
        private static Facture ToFacture(Model.Facture facture)
        {
            // Container ids are not sent. Each description carries only its id and the model's
            // UnitPrice as Price.
            return new Facture()
            {
                Id = facture.Id,
                MemberId = facture.MemberId.GetValueOrDefault(),
                Date = facture.Date.GetValueOrDefault(),
                Address = facture.Address,
                Descriptions = facture.Descriptions,
                WaresTotalPrice = facture.WaresTotalPrice.GetValueOrDefault(),
                DescriptionsTotalPrice = facture.DescriptionsTotalPrice.GetValueOrDefault(),
                DeliveryPaymentPrice = facture.DeliveryPaymentPrice.GetValueOrDefault(),
                DriverSharePrice = facture.DriverSharePrice.GetValueOrDefault(),
                DiscountPercent = facture.DiscountPercent.GetValueOrDefault(),
                DiscountPrice = facture.DiscountPrice.GetValueOrDefault(),
                TaxPercent = facture.TaxPercent.GetValueOrDefault(),
                TaxPrice = facture.TaxPrice.GetValueOrDefault(),
                TotalPrice = facture.TotalPrice.GetValueOrDefault(),
                FactureContainers = facture.FactureContainers.Select(c => new FactureContainer()
                {
                    WareId = c.WareId.GetValueOrDefault(),
                    Quantity = c.Quantity.GetValueOrDefault(),
                    UnitPrice = c.UnitPrice.GetValueOrDefault(),
                    FactureContainerDescriptions = c.FactureContainerDescriptions.Select(d => new FactureContainerDescription()
                    {
                        DescriptionId = d.DescriptionId,
                        Price = d.UnitPrice.GetValueOrDefault()
                    }).ToArray()
                }).ToArray()
            };
        }
    }
}
