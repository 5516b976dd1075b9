namespace Zennenex.POS.Business.WebServiceClients.ZennenexCallCenterServer {
    using System;
    using System.Collections.Generic;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    
    
    /// <summary>
    /// The call center's menu as it sends it to the branches.
    /// </summary>
    public class Menu {
        public List<WareCategory> WareCategories { get; set; }
        public List<Ware> Wares { get; set; }
        public List<Description> Descriptions { get; set; }
        public List<WareCategoryDescription> WareCategoryDescriptions { get; set; }
        public List<WareDescription> WareDescriptions { get; set; }
    }
    
    public class WareCategory {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool IsActive { get; set; }
        public int WareCategoryTypeId { get; set; }
    }
    
    public class Ware {
        public int Id { get; set; }
        public string Name { get; set; }
        public int WareCategoryId { get; set; }
        public int Price { get; set; }
        public int Price2 { get; set; }
        public bool IsActive { get; set; }
        public string Descriptions { get; set; }
        public string KeyboardShortcut { get; set; }
        public DateTime CreateDate { get; set; }
        public int Size { get; set; }
        public string Barcode { get; set; }
    }
    
    public class Description {
        public int Id { get; set; }
        public string Name { get; set; }
        public int Price { get; set; }
    }
    
    public class WareCategoryDescription {
        public int WareCategoryId { get; set; }
        public int DescriptionId { get; set; }
    }
    
    public class WareDescription {
        public int WareId { get; set; }
        public int DescriptionId { get; set; }
    }
    
    public class CallCenterRejectReason {
        public int Id { get; set; }
        public string Name { get; set; }
    }
    
    public class Member {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
        public string Tell { get; set; }
        public string Mobile { get; set; }
        public string NationalCode { get; set; }
        public string Descriptions { get; set; }
        public int? BirthdateYear { get; set; }
        public int? BirthdateMonth { get; set; }
        public int? BirthdateDay { get; set; }
        public bool? BirthdaySmsIsActive { get; set; }
        public bool? CompoundDiscountIsActive { get; set; }
        public int? CompoundDiscountDaysCount { get; set; }
        public int? CompoundDiscountNextPurchaseDiscountPercent { get; set; }
        public int? CompoundDiscountPercent { get; set; }
        public int? CompoundDiscountPrice { get; set; }
        public int? DefaultDeliveryPaymentPrice { get; set; }
        public int? DefaultDiscountPercent { get; set; }
        public int? DefaultDriverSharePrice { get; set; }
        public string EventDate { get; set; }
        public string EventName { get; set; }
        public int? IntroductionMethodId { get; set; }
        public int? MemberKindId { get; set; }
        public int? RegionId { get; set; }
    }
    
    public class Region {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Descriptions { get; set; }
        public int? DeliveryPaymentPrice { get; set; }
        public int? DriverSharePrice { get; set; }
    }
    
    public class MemberIntroductionMethod {
        public int Id { get; set; }
        public string Name { get; set; }
    }
    
    public class MemberKind {
        public int Id { get; set; }
        public string Name { get; set; }
    }
    
    public class ZennenexPosCallCenterServerServiceClient : ClientBase<IZennenexPosCallCenterServerService> {
        
        public ZennenexPosCallCenterServerServiceClient(Binding binding, EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public IZennenexPosCallCenterServerService Service {
            get {
                return base.Channel;
            }
        }
    }
}
