namespace Zennenex.POS.Business.WebServiceClients.ZennenexCallCenterClient {
    using System;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    
    
    /// <summary>
    /// An invoice as the call center sends it to a branch.
    /// </summary>
    public class Facture {
        public int Id { get; set; }
        public int MemberId { get; set; }
        public DateTime Date { get; set; }
        public string Address { get; set; }
        public string Descriptions { get; set; }
        public int WaresTotalPrice { get; set; }
        public int DescriptionsTotalPrice { get; set; }
        public int DeliveryPaymentPrice { get; set; }
        public int DriverSharePrice { get; set; }
        public int DiscountPercent { get; set; }
        public int DiscountPrice { get; set; }
        public int TaxPercent { get; set; }
        public int TaxPrice { get; set; }
        public int TotalPrice { get; set; }
        public FactureContainer[] FactureContainers { get; set; }
    }
    
    public class FactureContainer {
        public int WareId { get; set; }
        public double Quantity { get; set; }
        public int UnitPrice { get; set; }
        public FactureContainerDescription[] FactureContainerDescriptions { get; set; }
    }
    
    public class FactureContainerDescription {
        public int DescriptionId { get; set; }
        public int Price { get; set; }
    }
    
    public class ZennenexPosCallCenterClientServiceClient : ClientBase<IZennenexPosCallCenterClientService> {
        
        public ZennenexPosCallCenterClientServiceClient(Binding binding, EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public IZennenexPosCallCenterClientService Service {
            get {
                return base.Channel;
            }
        }
    }
}
