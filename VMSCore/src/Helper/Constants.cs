/*
 * Resolves each Enumerations.Api operation to the URL it is sent to and the HTTP verb it uses,
 * through two separate tables keyed by the same enum value. The URL strings are assembled once,
 * during static initialization, by joining a relative path to a host prefix read from
 * BaseInfo.CustomerService through a fresh Host object. Initializing Urls pulls in the Order,
 * User, Vendor and Trip classes, so BaseInfo.CustomerService must already hold its host values
 * before Api is first used. The strings are readonly after that, so later changes to BaseInfo are
 * never seen here.
 */
using System;
using System.Collections.Generic;
using VMSCore.ViewModel;

namespace VMSCore.Helper
{
     class Constants
     {
        internal class Application
        {
            /// <summary>
            /// Holds the endpoint tables together with the nested path classes. The initializer of
            /// Urls reads static fields of those classes, which starts their own static
            /// initialization, and that in turn builds Host objects.
            /// </summary>
            internal class Api
            {
                /// <summary>
                /// Operation-to-URL table. The initializer calls Add for each pair, so listing the
                /// same enum value twice throws during type initialization and makes the whole Api
                /// class unusable. Reading a value with no entry through the indexer throws
                /// KeyNotFoundException. Several operations resolve to the same string: EnableFood
                /// and ActiveProducts both end in restaurant/setFoodEnabled, and DisableCategory
                /// and DeactiveCategory both end in restaurant/setMenuDisabled.
                /// </summary>
                internal static Dictionary<Enumerations.Api, string> Urls = new Dictionary<Enumerations.Api, string>
                {
                    {Enumerations.Api.UserLogin, Constants.Application.Api.User.Login},
                    {Enumerations.Api.UserLogOut, Constants.Application.Api.User.LogOut},
                    {Enumerations.Api.OrderAck,Constants.Application.Api.Order.OrderAck},
                    {Enumerations.Api.OrderPick,Constants.Application.Api.Order.OrderPick},
                    {Enumerations.Api.OrderAccept,Constants.Application.Api.Order.OrderAccept},
                    {Enumerations.Api.OrderReject,Constants.Application.Api.Order.OrderReject},
                    {Enumerations.Api.OrdersStatus,Constants.Application.Api.Order.OrdersStatus},
                    {Enumerations.Api.OrderReady,Constants.Application.Api.Order.OrderReady},
                    {Enumerations.Api.SetUserSubscription,Constants.Application.Api.Order.SetUserSubscription},
                    {Enumerations.Api.DeclineReasons,Constants.Application.Api.Order.DeclineReasons},
                    {Enumerations.Api.GetVendorMenu, Constants.Application.Api.Vendor.GetMenu},
                    {Enumerations.Api.VendorSendPing, Constants.Application.Api.Vendor.SendPing},
                    {Enumerations.Api.EnableFood, Constants.Application.Api.Vendor.FoodEnable},
                    {Enumerations.Api.DisableFood, Constants.Application.Api.Vendor.FoodDisable},
                    {Enumerations.Api.UpdateFood, Constants.Application.Api.Vendor.UpdateFood},
                    {Enumerations.Api.GetProduct, Constants.Application.Api.Vendor.ProductDetail},
                    {Enumerations.Api.DisableCategory, Constants.Application.Api.Vendor.CategoryDisable},
                    {Enumerations.Api.ContactUs, Constants.Application.Api.Vendor.ContactUs},
                    {Enumerations.Api.GetReport, Constants.Application.Api.Vendor.Report},
                    {Enumerations.Api.GetSummaryReport, Constants.Application.Api.Vendor.SummaryReport},
                    {Enumerations.Api.GetMessages, Constants.Application.Api.Vendor.GetMessages},
                    {Enumerations.Api.ReadMessage, Constants.Application.Api.Vendor.ReadMessage},
                    {Enumerations.Api.GetBranches, Constants.Application.Api.Vendor.GetBranches},
                    {Enumerations.Api.SaveLocation, Constants.Application.Api.Vendor.SaveLocation},
                    {Enumerations.Api.GetOrders, Constants.Application.Api.Vendor.GetOrders},
                    {Enumerations.Api.GetToken, Constants.Application.Api.Vendor.GetToken },
                    {Enumerations.Api.ProductSalesReport, Constants.Application.Api.Vendor.ProductSalesReport},
                    {Enumerations.Api.RatingBiker, Constants.Application.Api.Order.RatingBiker},
                    {Enumerations.Api.UploadMenuPic, Constants.Application.Api.Vendor.UploadMenu},
                    {Enumerations.Api.VendorOpen, Constants.Application.Api.Vendor.VendorOpen},
                    {Enumerations.Api.UpdateByBarcode, Constants.Application.Api.Vendor.UpdateFoodByBarcode},
                    {Enumerations.Api.ActiveByBarcode, Constants.Application.Api.Vendor.ActiveFoodByBarcode},
                    {Enumerations.Api.DeactiveByBarcode, Constants.Application.Api.Vendor.DeactiveFoodByBarcode},
                    {Enumerations.Api.UpdateCategory, Constants.Application.Api.Vendor.UpdateCategory},
                    {Enumerations.Api.UpdateProduct, Constants.Application.Api.Vendor.UpdateProduct},
                    {Enumerations.Api.ActiveProducts, Constants.Application.Api.Vendor.ActiveProducts},
                    {Enumerations.Api.DeactiveProducts, Constants.Application.Api.Vendor.DeactiveProducts},
                    {Enumerations.Api.ActiveCategory, Constants.Application.Api.Vendor.ActiveCategory},
                    {Enumerations.Api.DeactiveCategory, Constants.Application.Api.Vendor.DeactiveCategory},
                    {Enumerations.Api.ProductImage, Constants.Application.Api.Vendor.ProductImage },

                    {Enumerations.Api.ExpressLogin, Constants.Application.Api.Trip.ExpressLogin},
                    {Enumerations.Api.ExpressCredit, Constants.Application.Api.Trip.ExpressCredit},
                    {Enumerations.Api.ExpressReport, Constants.Application.Api.Trip.ExpressReport},
                    {Enumerations.Api.ExpressCalculateTrip, Constants.Application.Api.Trip.ExpressCalculateTrip},
                    {Enumerations.Api.ExpressCreateTrip, Constants.Application.Api.Trip.ExpressCreateTrip},
                    {Enumerations.Api.ExpressCancelTrip, Constants.Application.Api.Trip.ExpressCancelTrip},
                    {Enumerations.Api.ExpressTripDetail, Constants.Application.Api.Trip.ExpressTripDetail},
                    {Enumerations.Api.ExpressPaymentLink, Constants.Application.Api.Trip.ExpressPaymentLink},
                    {Enumerations.Api.ExpressReverse, Constants.Application.Api.Trip.ExpressReverse},
                    {Enumerations.Api.ExpressToken, Constants.Application.Api.User.GetExpressToken},
                    {Enumerations.Api.ChangeBroker, Constants.Application.Api.User.ChangeBroker},
                    {Enumerations.Api.ProductReplacement, Constants.Application.Api.Order.ProductReplacement},
                    {Enumerations.Api.RemoteControl, Constants.Application.Api.Vendor.RemoteControl },
                    {Enumerations.Api.UploadProducts, Constants.Application.Api.Vendor.UploadProducts },
                    {Enumerations.Api.RamadanMenu, Constants.Application.Api.Vendor.RamadanMenu },
                    {Enumerations.Api.GetRamadanMenu, Constants.Application.Api.Vendor.GetRamadanMenu },
                    {Enumerations.Api.ExpressDelayResponse, Constants.Application.Api.Vendor.ExpressDelayResponse },
                };

                /// <summary>
                /// Operation-to-verb table, kept apart from Urls and keyed on its own. A caller
                /// that sends a request needs the operation to appear in both tables, otherwise one
                /// of the two lookups throws. The values are plain verb strings, GET or POST, and
                /// are passed on as written.
                /// </summary>
                internal static Dictionary<Enumerations.Api, String> Methods = new Dictionary<Enumerations.Api, String>
                {
                    {Enumerations.Api.UserLogin, "POST"},
                    {Enumerations.Api.UserLogOut, "POST"},
                    {Enumerations.Api.OrderAck, "POST"},
                    {Enumerations.Api.OrderPick, "POST"},
                    {Enumerations.Api.OrderAccept, "POST"},
                    {Enumerations.Api.OrderReject, "POST"},
                    {Enumerations.Api.OrdersStatus, "POST"},
                    {Enumerations.Api.OrderReady, "POST"},
                    {Enumerations.Api.SetUserSubscription, "POST"},
                    {Enumerations.Api.GetVendorMenu, "POST"},
                    {Enumerations.Api.VendorSendPing, "POST"},
                    {Enumerations.Api.EnableFood, "POST"},
                    {Enumerations.Api.DisableFood, "POST"},
                    {Enumerations.Api.UpdateFood, "POST"},
                    {Enumerations.Api.GetProduct, "GET"},
                    {Enumerations.Api.DisableCategory, "POST"},
                    {Enumerations.Api.ContactUs, "POST"},
                    {Enumerations.Api.DeclineReasons, "GET"},
                    {Enumerations.Api.GetReport, "POST"},
                    {Enumerations.Api.GetSummaryReport, "POST"},
                    {Enumerations.Api.GetMessages, "POST"},
                    {Enumerations.Api.ReadMessage, "POST"},
                    {Enumerations.Api.GetBranches, "POST"},
                    {Enumerations.Api.SaveLocation, "POST"},
                    {Enumerations.Api.GetOrders, "POST"},
                    {Enumerations.Api.RatingBiker, "POST"},
                    {Enumerations.Api.ProductSalesReport, "POST"},
                    {Enumerations.Api.GetToken, "POST"},
                    {Enumerations.Api.UploadMenuPic, "POST"},
                    {Enumerations.Api.VendorOpen, "POST"},
                    {Enumerations.Api.UpdateByBarcode, "POST"},
                    {Enumerations.Api.ActiveByBarcode, "POST"},
                    {Enumerations.Api.DeactiveByBarcode, "POST"},
                    {Enumerations.Api.UpdateCategory, "POST"},
                    {Enumerations.Api.UpdateProduct, "POST"},
                    {Enumerations.Api.ActiveProducts, "POST"},
                    {Enumerations.Api.DeactiveProducts, "POST"},
                    {Enumerations.Api.ActiveCategory, "POST"},
                    {Enumerations.Api.DeactiveCategory, "POST"},
                    {Enumerations.Api.ProductImage, "POST"},

                    {Enumerations.Api.BikerDetail, "POST"},
                    {Enumerations.Api.ExpressLogin, "POST"},
                    {Enumerations.Api.ExpressCredit, "GET"},
                    {Enumerations.Api.ExpressReport, "GET"},
                    {Enumerations.Api.ExpressCalculateTrip, "POST"},
                    {Enumerations.Api.ExpressCreateTrip, "POST"},
                    {Enumerations.Api.ExpressCancelTrip, "POST"},
                    {Enumerations.Api.ExpressTripDetail, "POST"},
                    {Enumerations.Api.ExpressPaymentLink, "POST"},
                    {Enumerations.Api.ExpressToken, "POST"},
                    {Enumerations.Api.ExpressReverse, "GET"},
                    {Enumerations.Api.ChangeBroker, "POST"},
                    {Enumerations.Api.ProductReplacement, "POST"},
                    {Enumerations.Api.RemoteControl, "POST"},
                    {Enumerations.Api.UploadProducts, "POST"},
                    {Enumerations.Api.RamadanMenu, "POST"},
                    {Enumerations.Api.GetRamadanMenu, "GET"},
                    {Enumerations.Api.ExpressDelayResponse, "POST" },
                };

                /// <summary>
                /// Snapshot of the two host prefixes taken at construction time. The path classes
                /// create a new instance for every field they initialize, so each URL uses whatever
                /// BaseInfo held at the moment that field was set up.
                /// </summary>
                internal class Host
                {
                    /// <summary>
                    /// Prefix for the main API. It is joined to a path with no separator, so it has
                    /// to end in a slash for the joined URLs to be well formed.
                    /// </summary>
                    public string ApiPrefix;
                    /// <summary>
                    /// Prefix for the Trip endpoints only. The express token URL in User still uses
                    /// ApiPrefix.
                    /// </summary>
                    public string ExpressApiPrefix;

                    /// <summary>
                    /// Copies the current BaseInfo.CustomerService host values. If they are null at
                    /// this point, String.Concat treats null as empty, and every URL built from
                    /// this instance becomes a bare relative path.
                    /// </summary>
                    public Host()
                    {
                        ApiPrefix = BaseInfo.CustomerService.Host;
                        ExpressApiPrefix = BaseInfo.CustomerService.ExpressHost;
                    }
                }

                /// <summary>
                /// Order endpoints. Their static fields are set the first time Urls is initialized,
                /// and no later than the first direct access to one of them.
                /// </summary>
                class Order 
                {
                    /// <summary>
                    /// The first four order URLs are taken from BaseInfo.CustomerService exactly as
                    /// given and are not joined to ApiPrefix, so they can point to a different base
                    /// than the rest.
                    /// </summary>
                    public static readonly string OrderAck = BaseInfo.CustomerService.AckApi;
                    public static readonly string OrderPick = BaseInfo.CustomerService.PickApi;
                    public static readonly string OrderAccept = BaseInfo.CustomerService.AcceptApi;
                    public static readonly string OrderReject = BaseInfo.CustomerService.RejectApi;
                    /// <summary>
                    /// Worked example of the join. With an ApiPrefix of "api/" this yields
                    /// "api/order/foodIsReady". With "api" and no trailing slash it yields
                    /// "apiorder/foodIsReady".
                    /// </summary>
                    public static readonly string OrderReady = String.Concat(new Host().ApiPrefix, "order/foodIsReady");
                    public static readonly string OrdersStatus = String.Concat(new Host().ApiPrefix, "order/getOrdersStatus");
                    public static readonly string SetUserSubscription = String.Concat(new Host().ApiPrefix, "order/setUserSubscription");
                    public static readonly string DeclineReasons = String.Concat(new Host().ApiPrefix, "order/decline-reasons");
                    public static readonly string ProductReplacement = String.Concat(new Host().ApiPrefix, "order/replacement");
                    public static readonly string RatingBiker = String.Concat(new Host().ApiPrefix, "order/biker-complaints");
                }

                /// <summary>
                /// User endpoints, all built on ApiPrefix.
                /// </summary>
                class User 
                {
                    public static readonly string Login = String.Concat(new Host().ApiPrefix, "user/login");
                    public static readonly string LogOut = String.Concat(new Host().ApiPrefix, "user/logout");
                    public static readonly string ChangeBroker = String.Concat(new Host().ApiPrefix, "user/broker");
                    /// <summary>
                    /// Mapped to Enumerations.Api.ExpressToken in Urls. It is built on the main
                    /// ApiPrefix and not on ExpressApiPrefix.
                    /// </summary>
                    public static readonly string GetExpressToken = String.Concat(new Host().ApiPrefix, "user/vendor-token");
                }

                /// <summary>
                /// Vendor and menu endpoints, all built on ApiPrefix. Some fields produce identical
                /// strings, so two enum values can hit the same endpoint.
                /// </summary>
                class Vendor
                {
                    public static readonly string GetMenu = String.Concat(new Host().ApiPrefix, "restaurant/getMenu");
                    public static readonly string SendPing = String.Concat(new Host().ApiPrefix, "restaurant/sendPing");
                    public static readonly string FoodEnable = String.Concat(new Host().ApiPrefix, "restaurant/setFoodEnabled");
                    public static readonly string FoodDisable = String.Concat(new Host().ApiPrefix, "restaurant/setFoodDisabled");
                    public static readonly string UpdateFood = String.Concat(new Host().ApiPrefix, "restaurant/updateProduct");
                    public static readonly string ProductDetail = String.Concat(new Host().ApiPrefix, "restaurant/productVariationDetails");
                    public static readonly string CategoryDisable = String.Concat(new Host().ApiPrefix, "restaurant/setMenuDisabled");
                    public static readonly string ContactUs = String.Concat(new Host().ApiPrefix, "restaurant/contact");
                    public static readonly string GetBranches = String.Concat(new Host().ApiPrefix, "restaurant/branches");
                    public static readonly string Report = String.Concat(new Host().ApiPrefix, "restaurant/new-get-list");
                    public static readonly string SummaryReport = String.Concat(new Host().ApiPrefix, "restaurant/ordersDetail");
                    public static readonly string GetMessages = String.Concat(new Host().ApiPrefix, "restaurant/message");
                    public static readonly string ReadMessage = String.Concat(new Host().ApiPrefix, "restaurant/message/status/update");
                    public static readonly string SaveLocation = String.Concat(new Host().ApiPrefix, "restaurant/setVendorAddress");
                    public static readonly string GetOrders = String.Concat(new Host().ApiPrefix, "restaurant/report");
                    public static readonly string ProductSalesReport = String.Concat(new Host().ApiPrefix, "restaurant/get-products-sale-list");
                    /// <summary>
                    /// The token refresh path sits outside the restaurant segment, but it is still
                    /// built on ApiPrefix.
                    /// </summary>
                    public static readonly string GetToken = String.Concat(new Host().ApiPrefix, "token/refresh");
                    public static readonly string UploadMenu = String.Concat(new Host().ApiPrefix, "restaurant/menu/change-request");
                    public static readonly string VendorOpen = String.Concat(new Host().ApiPrefix, "restaurant/open");
                    public static readonly string ActiveFoodByBarcode = String.Concat(new Host().ApiPrefix, "restaurant/setFoodEnabledByBarcode");
                    public static readonly string DeactiveFoodByBarcode = String.Concat(new Host().ApiPrefix, "restaurant/setFoodDisabledByBarcode");
                    public static readonly string UpdateFoodByBarcode = String.Concat(new Host().ApiPrefix, "restaurant/updateProductByBarcode");
                    public static readonly string UpdateCategory = String.Concat(new Host().ApiPrefix, "restaurant/updateClientMenu");
                    public static readonly string UpdateProduct = String.Concat(new Host().ApiPrefix, "restaurant/updateClientProduct");
                    /// <summary>
                    /// Same path as FoodEnable, and DeactiveProducts matches FoodDisable. Both the
                    /// single-item and the bulk operations therefore go to one endpoint.
                    /// </summary>
                    public static readonly string ActiveProducts = String.Concat(new Host().ApiPrefix, "restaurant/setFoodEnabled");
                    public static readonly string DeactiveProducts = String.Concat(new Host().ApiPrefix, "restaurant/setFoodDisabled");
                    public static readonly string ActiveCategory = String.Concat(new Host().ApiPrefix, "restaurant/setMenuEnabled");
                    public static readonly string DeactiveCategory = String.Concat(new Host().ApiPrefix, "restaurant/setMenuDisabled");
                    public static readonly string ProductImage = String.Concat(new Host().ApiPrefix, "restaurant/foodimages/upload");
                    public static readonly string RemoteControl = String.Concat(new Host().ApiPrefix, "restaurant/remote-log");
                    public static readonly string UploadProducts = String.Concat(new Host().ApiPrefix, "valranor/uploadProducts");
                    public static readonly string RamadanMenu = String.Concat(new Host().ApiPrefix, "restaurant/updateVendorMenuProduct");
                    public static readonly string GetRamadanMenu = String.Concat(new Host().ApiPrefix, "restaurant/getVendorMenu");
                    public static readonly string ExpressDelayResponse = String.Concat(new Host().ApiPrefix, "restaurant/push-response");
                }

                /// <summary>
                /// Trip endpoints, built on ExpressApiPrefix, except for the last field.
                /// </summary>
                class Trip 
                {
                    /// <summary>
                    /// With an ExpressApiPrefix of "x/" this yields "x/login". A null
                    /// ExpressApiPrefix leaves just "login".
                    /// </summary>
                    public static readonly string ExpressLogin = String.Concat(new Host().ExpressApiPrefix, "login");
                    public static readonly string ExpressCreateTrip = String.Concat(new Host().ExpressApiPrefix, "trip/create");
                    public static readonly string ExpressReport = String.Concat(new Host().ExpressApiPrefix, "trip/daily-report");
                    public static readonly string ExpressCancelTrip = String.Concat(new Host().ExpressApiPrefix, "trip/cancel");
                    public static readonly string ExpressTripDetail = String.Concat(new Host().ExpressApiPrefix, "trip/trip-details");
                    public static readonly string ExpressCalculateTrip = String.Concat(new Host().ExpressApiPrefix, "trip/calculate-price");
                    public static readonly string ExpressCredit = String.Concat(new Host().ExpressApiPrefix, "balance");
                    public static readonly string ExpressPaymentLink = String.Concat(new Host().ExpressApiPrefix, "payment/online-invoice");
                    /// <summary>
                    /// Fixed absolute address that uses neither prefix, so BaseInfo has no effect
                    /// on it.
                    /// </summary>
                    public static readonly string ExpressReverse = "https://map.ir/reverse";
                }
            }
        }
    }
}
