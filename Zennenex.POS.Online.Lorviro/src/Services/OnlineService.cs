using System.Data.Entity;
using Zennenex.POS.Online.Lorviro.Repositories;

namespace Zennenex.POS.Online.Lorviro.Services
{
    /// <summary>
    /// The repositories of the online tables, all over the one context it is given.
    /// </summary>
    public class OnlineService
    {
        /// <summary>
        /// Every repository is built over the same context instance, so they share its change
        /// tracking and connection. This class never disposes the context. Its creator does, as the
        /// using blocks in TelrotecClient show.
        /// </summary>
        public OnlineService(DbContext context)
        {
            Interfaces = new OnlineInterfaceRepository(context);
            OnlineOrders = new OnlineOrderRepository(context);
            OnlineOrdersDetail = new OnlineOrderDetailRepository(context);
            OnlineOrderDetailExtras = new OnlineOrderDetailDescriptionRepository(context);
            OnlineMenus = new OnlineMenuRepository(context);
            OnlineCategories = new OnlineCategoryRepository(context);
            CauseOfRejects = new CauseOfRejectRepository(context);
            VelrabexOrders = new OnlineOrderVelrabexRepository(context);
            VelrabexAddresses = new OnlineVelrabexAddressRepository(context);
            Members = new MemberRepository(context);
            MemberPhones = new MemberPhoneRepository(context);
            Addresses = new MemberAddressRepository(context);
            Regions = new RegionRepository(context);
            Images = new ImageRepository(context);
            BankPosRepository = new BankPosRepository(context);
            OnlineServiceHaftsetare = new OnlineServiceHaftsetareRepository(context);
        }

        /// <summary>
        /// The properties are get-only and set once in the constructor, so one OnlineService keeps
        /// the same repositories for its whole life. Create a new service for each new context.
        /// </summary>
        public OnlineInterfaceRepository Interfaces { get; }
        public OnlineOrderRepository OnlineOrders { get; }
        public OnlineOrderDetailRepository OnlineOrdersDetail { get; }
        public OnlineOrderDetailDescriptionRepository OnlineOrderDetailExtras { get; }
        public OnlineMenuRepository OnlineMenus { get; }
        public OnlineCategoryRepository OnlineCategories { get; }
        public CauseOfRejectRepository CauseOfRejects { get; }
        public OnlineOrderVelrabexRepository VelrabexOrders { get; }
        public OnlineVelrabexAddressRepository VelrabexAddresses { get; }
        public MemberRepository Members { get; }
        public MemberPhoneRepository MemberPhones { get; }
        public MemberAddressRepository Addresses { get; }
        public RegionRepository Regions { get; }
        public ImageRepository Images { get; }
        public BankPosRepository BankPosRepository { get; }
        public OnlineServiceHaftsetareRepository OnlineServiceHaftsetare { get; }
    }
}
