/*
 * Declares data-contract shapes with no logic beyond constructors that start some collection
 * properties as empty lists. The types nest into two main trees. A Facture holds FactureContainer
 * rows, and each row holds FactureContainerDescription ids. A Menu holds WareCategory entries,
 * whose Ware items carry image links and selectable description ids. Other classes such as
 * BankCollection, PosPrinterCollection and ReservationCollection only wrap a single list, while
 * SessionInfo and User carry QueueName lists.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Zennenex.RabbitMQ.Common.Consumer;
using PPCServerAndroid.BaseClasses;

namespace PPCServerAndroid
{
    /// <summary>
    /// Every member is marked DataMember without a Name, so the serialized element name is the
    /// property name and renaming a property changes the serialized form; with no Namespace given,
    /// the contract namespace likewise follows the CLR namespace.
    /// </summary>
    [DataContract]
    public class Bank
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public string Name { get; set; }
    }

    [DataContract]
    public class BankCollection
    {
        /// <summary>
        /// Starts Banks as an empty list so callers can add without a null check; a serializer that
        /// skips constructors, as DataContractSerializer does, leaves it null when the payload
        /// lacks the member.
        /// </summary>
        public BankCollection()
        {
            Banks = new List<Bank>();
        }

        [DataMember]
        public List<Bank> Banks { get; set; }
    }

    [DataContract]
    public class DeviceInfo
    {
        [DataMember]
        public Guid DeviceIdentifier { get; set; }
        [DataMember]
        public string DeviceId { get; set; }
        [DataMember]
        public string MacAddress { get; set; }
        [DataMember]
        public string IpAddress { get; set; }
        [DataMember]
        public string DeviceName { get; set; }
    }

    [DataContract]
    public class Facture
    {
        public Facture()
        {
            FactureContainers = new List<FactureContainer>();
        }

        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public int TableId { get; set; }
        [DataMember]
        public int UserId { get; set; }
        /// <summary>
        /// DampingPercent and DampingPrice are both whole numbers, and nothing here keeps them
        /// consistent with each other or with TotalPrice, so any agreement is up to whoever fills
        /// the object.
        /// </summary>
        [DataMember]
        public int DampingPercent { get; set; }
        [DataMember]
        public int DampingPrice { get; set; }
        [DataMember]
        public List<FactureContainer> FactureContainers { get; set; }
        [DataMember]
        public int TotalPrice { get; set; }
        [DataMember]
        public int TotalPrint { get; set; }
        [DataMember]
        public string Mobile { get; set; }
        [DataMember]
        public string MemberName { get; set; }
        /// <summary>
        /// Nullable, so an unset source type travels as null rather than as 0.
        /// </summary>
        [DataMember]
        public int? FactureSourceType { get; set; }
        [DataMember]
        public DateTime CreateDate { get; set; }
        [DataMember]
        public string KitchenDescription { get; set; }
        [DataMember]
        public int GuestCount { get; set; }
        /// <summary>
        /// EntryTime is a TimeSpan kept apart from the CreateDate DateTime; nothing in this class
        /// ties the two together.
        /// </summary>
        [DataMember]
        public TimeSpan EntryTime { get; set; }
        /// <summary>
        /// Byte arrays compare by reference in C#, so checking whether two RowRevision values match
        /// needs an element-by-element comparison such as SequenceEqual.
        /// </summary>
        [DataMember]
        public Byte[] RowRevision { get; set; }
        [DataMember]
        public int FactureOutputState { get; set; }
    }

    [DataContract]
    public class FactureContainer
    {
        public FactureContainer()
        {
            Descriptions = new List<FactureContainerDescription>();
        }

        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public int RowNumber { get; set; }
        [DataMember]
        public int WareId { get; set; }
        /// <summary>
        /// Quantity is a double while Price is an int, so a line total such as 1.5 × 20000 = 30000
        /// must be computed, and rounded when fractional, by the caller.
        /// </summary>
        [DataMember]
        public double Quantity { get; set; }
        [DataMember]
        public int Price { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public string WareName { get; set; }
        /// <summary>
        /// Each row keeps only description ids, not description objects, and the list starts empty
        /// from the constructor.
        /// </summary>
        [DataMember]
        public List<FactureContainerDescription> Descriptions { get; set; }
    }

    [DataContract]
    public class FactureContainerDescription
    {
        [DataMember]
        public int DescriptionId { get; set; }
    }

    [DataContract]
    public class FactureSummary
    {
        [DataMember]
        public int FactureId { get; set; }
        [DataMember]
        public int TotalPrice { get; set; }
        [DataMember]
        public DateTime CreateDate { get; set; }
        [DataMember]
        public bool IsSuccessful { get; set; }
        [DataMember]
        public Byte[] RowRevision { get; set; }
    }

    [DataContract]
    public class Menu
    {
        /// <summary>
        /// Both lists start empty, so a newly built menu serializes as two empty lists rather than
        /// as missing or null members.
        /// </summary>
        public Menu()
        {
            WareCategories = new List<WareCategory>();
            Descriptions = new List<Description>();
        }

        [DataMember]
        public List<WareCategory> WareCategories { get; set; }
        [DataMember]
        public List<Description> Descriptions { get; set; }
    }

    [DataContract]
    public class PosPrinter
    {
        [DataMember]
        public string Name { get; set; }
    }

    [DataContract]
    public class PosPrinterCollection
    {
        public PosPrinterCollection()
        {
            Printers = new List<PosPrinter>();
        }

        [DataMember]
        public List<PosPrinter> Printers { get; set; }
    }

    [DataContract]
    public class SessionInfo
    {
        [DataMember]
        public Guid DeviceIdentifier { get; set; }
        [DataMember]
        public int SessionId { get; set; }
        [DataMember]
        public int UserId { get; set; }
        [DataMember]
        public string UserName { get; set; }
        [DataMember]
        public string FullName { get; set; }
        [DataMember]
        public DateTime LoginTime { get; set; }
        [DataMember]
        public Guid Token { get; set; }
        /// <summary>
        /// SessionInfo has no constructor, so QueueNames stays null until assigned, unlike the list
        /// properties of classes that initialize theirs.
        /// </summary>
        [DataMember]
        public List<QueueName> QueueNames { get; set; }
    }

    [DataContract]
    public class TableCategoriesRequest
    {
        /// <summary>
        /// With no constructor, this list is null on a new instance and must be created before
        /// adding requests.
        /// </summary>
        [DataMember]
        public List<TableCategoryRequest> TableCategoryRequests { get; set; }
    }

    [DataContract]
    public class TableCategoryRequest
    {
        [DataMember]
        public int Id { get; set; }
    }

    [DataContract]
    public class ReservationCollection
    {
        public ReservationCollection()
        {
            Reservations = new List<Reservation>();
        }

        [DataMember]
        public List<Reservation> Reservations { get; set; }
    }

    [DataContract]
    public class TableCategoryCollection
    {
        public TableCategoryCollection()
        {
            TableCategories = new List<TableCategory>();
        }

        [DataMember]
        public List<TableCategory> TableCategories { get; set; }
    }

    [DataContract]
    public class User
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public string UserName { get; set; }
        [DataMember]
        public string FullName { get; set; }
        /// <summary>
        /// As in SessionInfo, QueueNames is not initialized here and is null until set.
        /// </summary>
        [DataMember]
        public List<QueueName> QueueNames { get; set; }
    }

    [DataContract]
    public class Ware
    {
        public Ware()
        {
            SelectableDescriptionIds = new List<int>();
            WareImages = new List<WareImages>();
        }

        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public string Name { get; set; }
        /// <summary>
        /// Price and Price2 are two independent int prices; nothing in this class picks between
        /// them.
        /// </summary>
        [DataMember]
        public int Price { get; set; }
        [DataMember]
        public int Price2 { get; set; }
        [DataMember]
        public string Ingredients { get; set; }
        [DataMember]
        public string NutritionFacts { get; set; }
        /// <summary>
        /// Plain int ids rather than objects, starting empty from the constructor along with
        /// WareImages.
        /// </summary>
        [DataMember]
        public List<int> SelectableDescriptionIds { get; set; }
        [DataMember]
        public List<WareImages> WareImages { get; set; }
        [DataMember]
        public bool WareStatus { get; set; }
    }

    [DataContract]
    public class WareCategory
    {
        public WareCategory()
        {
            Wares = new List<Ware>();
        }

        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public Image Image { get; set; }
        [DataMember]
        public List<Ware> Wares { get; set; }
    }

    [DataContract]
    public class WareImages
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public int WareId { get; set; }
        [DataMember]
        public int ImageId { get; set; }
        /// <summary>
        /// Nullable, so an image without a display order is null instead of 0, and any sort on it
        /// must decide where nulls go.
        /// </summary>
        [DataMember]
        public int? ImageDisplayOrder { get; set; }
    }
}
