namespace Zennenex.Infrastructure.Enums
{
    /// <summary>
    /// Service kind of the sales console; stored in the config file as its number. Callers name
    /// the same kind in several ways (FastFood/FastFoodService/TakeAway, Delivery/DeliveryService,
    /// Saloon/SaloonService/InBusiness): those names share one value.
    /// </summary>
    public enum ConsoleMode
    {
        Saloon,
        BothNormalAndTelephonic,
        None,
        FastFoodService,
        DeliveryService,
        Common,
        Online,
        Update,
        Console,
        Service,
        Restaurant,
        Cafe,
        AllBoard,
        Reservation,
        SaloonService = Saloon,
        InBusiness = Saloon,
        FastFood = FastFoodService,
        TakeAway = FastFoodService,
        Delivery = DeliveryService,
        Deliver = DeliveryService
    }
}
