/*
 * Accepts online orders over HTTP and reports their status. PlaceOrder runs ValidatePlaceOrder
 * first, then resolves the interface by key, finds or creates the customer member and a matching
 * address, and writes the order, its detail lines and their extras through the OnlineService built
 * in the constructor. Every response, including each failure, goes out through Ok as HTTP 200.
 * Callers must therefore read ResultType to tell success from error, and validation failures also
 * carry OrderId -1. GetOrderStatus reads back the stored OrderStatus byte for an order id.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Web.Http;
using System.Web.Http.Description;
using Zennenex.POS.Online.Api.Dtos;
using Zennenex.POS.Online.Lorviro.Models;
using Zennenex.POS.Online.Lorviro.Services;
using Zennenex.Utility.LogManager;
using Zennenex.POS.Online.Core.Enums;

namespace Zennenex.POS.Online.Api.Controllers.V1
{
    /// <summary>
    /// /api/v1/order
    /// </summary>
    [RoutePrefix("api/v1/order")]
    public class OrderController : ApiController
    {
        /// <summary>
        /// Data access for this controller. Its context is created in the constructor from
        /// Settings.ConnectionString, so its lifetime follows the controller instance.
        /// </summary>
        private readonly OnlineService _onlineService;

        public OrderController()
        {
            _onlineService = new OnlineService(new LORVIROBankAccountingEntities(Settings.ConnectionString));
        }

        /// <summary>
        /// Returns true when the order must be rejected, with placeOrder holding the error
        /// response. Returns false, with placeOrder null, when PlaceOrder may go on. Checks run in
        /// a fixed order and the first failure wins, so an order with both a null key and a null
        /// address reports only "Key error". Only a non-null InterfaceKey is required here; whether
        /// it matches an interface is checked in PlaceOrder.
        /// </summary>
        private bool ValidatePlaceOrder(OrderDto orderModel, out IHttpActionResult placeOrder)
        {
            if (orderModel.InterfaceKey == null)
            {
                placeOrder = Ok(new ResultDtoPlaceOrder
                {
                    ResultType = (byte)ResulteType.Error,
                    Message = "Key error",
                    OrderId = -1
                });
                return true;
            }
            if (orderModel.Address == null)
            {
                placeOrder = Ok(new ResultDtoPlaceOrder
                {
                    ResultType = (byte)ResulteType.Error,
                    Message = "Address error",
                    OrderId = -1
                });
                return true;
            }
            // A null or empty mobile number is allowed and later sends PlaceOrder down the
            // name-matching path. A supplied number must be 11 characters starting with "0":
            // "01234567890" passes, while "1234567890" (10 characters) fails.
            if (!string.IsNullOrEmpty(orderModel.MobileNo))
            {
                if (orderModel.MobileNo.Length != 11 || !orderModel.MobileNo.StartsWith("0"))
                {
                    placeOrder = Ok(new ResultDtoPlaceOrder
                    {
                        ResultType = (byte)ResulteType.Error,
                        Message = "MobileNo error",
                        OrderId = -1
                    });
                    return true;
                }
            }
            // Null and empty detail lists are both rejected.
            if (orderModel.OrderDetails == null || !orderModel.OrderDetails.Any())
            {
                placeOrder = Ok(new ResultDtoPlaceOrder
                {
                    ResultType = (byte)ResulteType.Error,
                    Message = "Order details error",
                    OrderId = -1
                });
                return true;
            }

            // BankPosId is optional, but when present it must resolve to an existing bank POS row.
            if (orderModel.BankPosId.HasValue)
            {
                var pos = _onlineService.BankPosRepository.Get(orderModel.BankPosId.Value, false);
                if (pos == null)
                {
                    placeOrder = Ok(new ResultDtoPlaceOrder
                    {
                        ResultType = (byte)ResulteType.Error,
                        Message = "Bank Pos Id error",
                        OrderId = -1
                    });
                    return true;
                }
            }
            placeOrder = null;
            return false;
        }

        [HttpPost]
        [Route("")]
        [ResponseType(typeof(ResultDtoPlaceOrder))]
        public IHttpActionResult PlaceOrder([FromBody] OrderDto orderModel)
        {
            try
            {
                IHttpActionResult placeOrder;
                if (ValidatePlaceOrder(orderModel, out placeOrder)) return placeOrder;
                // ValidatePlaceOrder only rejected a null key. A key that matches no interface
                // gets the same "Key error" response here.
                var interfaceEntity = _onlineService.Interfaces.Find(i => i.InterfaceKey == orderModel.InterfaceKey);
                if (interfaceEntity == null)
                    return Ok(new ResultDtoPlaceOrder
                    {
                        ResultType = (byte)ResulteType.Error,
                        Message = "Key error",
                        OrderId = -1
                    });
                MEMBER foundMember = null;
                // A non-empty number is compared against both the mobile and the telephone
                // columns, so a number stored in either one finds the member.
                if (orderModel.MobileNo?.Length > 0)
                    foundMember = _onlineService.Members.Find(m =>
                        (m.MEMBER_MOBILE_VC == orderModel.MobileNo || m.MEMBER_TELL_VC == orderModel.MobileNo));
                MEMBER_ADDRESS memberAddress;
                // No member matched by phone, or no phone was given. Without a phone, the member
                // is matched by exact name and created if no member has that name. With a phone
                // that matched nobody, a new member is created.
                if (foundMember == null)
                {
                    if (string.IsNullOrEmpty(orderModel.MobileNo))
                    {
                        // Matching by name alone means that customers without phone numbers who
                        // share a name resolve to the same member.
                        foundMember = _onlineService.Members.Find(m => m.MEMBER_NAME_VC == orderModel.Name);
                        if (foundMember == null)
                        {
                            // New members get fixed defaults: kind 1, region 1, zero discount and
                            // delivery charges, and an empty MEMBER_MOBILE_VC. The supplied
                            // number, null or empty on this path, goes into MEMBER_TELL_VC.
                            foundMember = new MEMBER
                            {
                                MEMBER_NAME_VC = orderModel.Name,
                                MEMBER_MOBILE_VC = "",
                                MEMBER_TELL_VC = orderModel.MobileNo,
                                MEMBER_ADDRESS_VC = orderModel.Address,
                                MEMBER_KIND_ID = 1,
                                IsActive = true,
                                IsPresentMember = false,
                                MEMBER_DATE_DT = DateTime.Now,
                                MEMBER_DEFAULT_DISCOUNT_IN = 0,
                                MEMBER_DELIVERY_PAYMENT_IN = 0,
                                MEMBER_FACTURE_OUTPUT_PRICE_IN = 0,
                                REGION_ID = 1
                            };
                            // The address below is keyed by the MEMBER_ID of the member returned
                            // by Add, so the member must be added first.
                            foundMember = _onlineService.Members.Add(foundMember);
                            memberAddress = new MEMBER_ADDRESS
                            {
                                MEMBER_ID = foundMember.MEMBER_ID,
                                MemberAddress = orderModel.Address,
                                AddressType = 0,
                                RegionId = 1
                            };

                            memberAddress = _onlineService.Addresses.Add(memberAddress);
                        }
                        else
                        {
                            // The member's addresses are loaded explicitly before they are
                            // searched. An address is reused only on an exact string match with
                            // the order's address.
                            _onlineService.Members.Entry(foundMember).Collection(m => m.MEMBER_ADDRESS).Load();
                            // Taken before any new address is added, so it tells whether the
                            // member already had an address.
                            var hasAddress = foundMember.MEMBER_ADDRESS.Count > 0;
                            memberAddress =
                                foundMember.MEMBER_ADDRESS.FirstOrDefault(a => a.MemberAddress == orderModel.Address);
                            if (memberAddress == null)
                            {
                                memberAddress = _onlineService.Addresses.Add(new MEMBER_ADDRESS
                                {
                                    MEMBER_ID = foundMember.MEMBER_ID,
                                    MemberAddress = orderModel.Address,
                                    RegionId = 1,
                                    AddressType = 0
                                });

                                // A member's first address keeps AddressType 0, and an address
                                // added to a member who already had one gets type 1. For example,
                                // a member with one stored address who orders to a new address
                                // gets a type-1 row. The type is set on the object returned by
                                // Add.
                                if (hasAddress)
                                {
                                    memberAddress.AddressType = 1;
                                }
                            }
                        }

                    }
                    else
                    {
                        // Phone given but unknown. The number goes into MEMBER_TELL_VC while
                        // MEMBER_MOBILE_VC stays empty, and the phone lookup above still finds
                        // this member on the next order because it also checks the telephone
                        // column.
                        foundMember = new MEMBER
                        {
                            MEMBER_NAME_VC = orderModel.Name,
                            MEMBER_MOBILE_VC = "",
                            MEMBER_TELL_VC = orderModel.MobileNo,
                            MEMBER_ADDRESS_VC = orderModel.Address,
                            MEMBER_KIND_ID = 1,
                            IsActive = true,
                            IsPresentMember = false,
                            MEMBER_DATE_DT = DateTime.Now,
                            MEMBER_DEFAULT_DISCOUNT_IN = 0,
                            MEMBER_DELIVERY_PAYMENT_IN = 0,
                            MEMBER_FACTURE_OUTPUT_PRICE_IN = 0,
                            REGION_ID = 1
                        };
                        foundMember = _onlineService.Members.Add(foundMember);
                        // Unlike the name-matched path, this address sets neither AddressType nor
                        // RegionId, so both keep their default values.
                        memberAddress = new MEMBER_ADDRESS
                        {
                            MEMBER_ID = foundMember.MEMBER_ID,
                            MemberAddress = orderModel.Address
                        };

                        memberAddress = _onlineService.Addresses.Add(memberAddress);
                    }
                }
                else
                {
                    // Existing member matched by phone: the address with exactly the same text is
                    // reused, or else a new one is added. AddressType is not set on this path.
                    _onlineService.Members.Entry(foundMember).Collection(m => m.MEMBER_ADDRESS).Load();
                    memberAddress =
                        foundMember.MEMBER_ADDRESS.FirstOrDefault(a => a.MemberAddress == orderModel.Address);
                    if (memberAddress == null) memberAddress = _onlineService.Addresses.Add(new MEMBER_ADDRESS
                    {
                        MEMBER_ID = foundMember.MEMBER_ID,
                        MemberAddress = orderModel.Address
                    });
                }
                var factureNo = 0;
                var onlineStatus = interfaceEntity.ForceAutoPilot == true || interfaceEntity.AutoPilot == true
                    ? OrderStatusType.Pending
                    : OrderStatusType.Pending;

                // The order references the member and address ids resolved above. DeliveryPlace is
                // stored twice, as a nullable byte and again as ServiceKind. Each detail line
                // reads newOrder.Id, so the order must be added before them.
                var newOrder = _onlineService.OnlineOrders.Add(new OnlineOrder
                {
                    OnlineInterfaceId = interfaceEntity.OnlineInterfaceId,
                    OrderStatus = (byte)onlineStatus,
                    MemberId = foundMember.MEMBER_ID,
                    AddressId = memberAddress.Id,
                    PaymentMethod = (byte)orderModel.PaymentMethod,
                    FactureNo = orderModel.FactureNo,
                    DeliveryPlace = (byte?)orderModel.DeliveryPlace,
                    RegionId = orderModel.RegionId,
                    Description = orderModel.Description,
                    DateCreated = DateTime.Now,
                    ServiceKind = (int?)orderModel.DeliveryPlace,
                    StationId = orderModel.StationId,
                    TotalPrice = orderModel.TotalPrice,
                    DiscountPrice = orderModel.TotalDiscountPrice,
                    TaxPrice = orderModel.TotalTaxPrice,
                    BankPosId = orderModel.BankPosId
                });
                // Each line and each of its extras is added with false as the second argument, and
                // one Save call on OnlineOrdersDetail follows the loop.
                foreach (var orderDetail in orderModel.OrderDetails)
                {
                    var newDetail = new OnlineOrderDetail
                    {
                        OrderId = newOrder.Id,
                        WareId = orderDetail.ProductId,
                        Quantity = orderDetail.Quantity,
                        Price = orderDetail.Price,
                        TaxPercent = orderDetail.TaxPercent,
                        TaxPrice = orderDetail.TaxPrice,
                        DiscountPrice = orderDetail.DiscountPrice
                    };
                    if (orderDetail.WareExtras != null)
                    {
                        foreach (var descId in orderDetail.WareExtras)
                        {
                            // Each extra points at newDetail through its navigation property
                            // rather than an id, so it can be added before the detail line itself.
                            _onlineService.OnlineOrderDetailExtras.Add(new OnlineOrderDetailDescription
                            {
                                DescriptionId = descId,
                                OnlineOrderDetail = newDetail
                            }, false);
                        }
                    }
                    _onlineService.OnlineOrdersDetail.Add(newDetail,false);
                }
                _onlineService.OnlineOrdersDetail.Save();
                return Ok(new ResultDtoPlaceOrder
                {
                    ResultType = (byte)ResulteType.Success,
                    Message = "Success",
                    OrderId = newOrder.Id,
                    FactureId = factureNo
                });
            }
            catch (Exception e)
            {
                // The error is logged with this controller's type and method. The caller receives
                // the exception text as Message, and OrderId is left unset in this response.
                Logger.SaveError(e, GetType(), MethodBase.GetCurrentMethod());
                return Ok(new ResultDtoPlaceOrder
                {
                    ResultType = (byte)ResulteType.Error,
                    Message = e.Message
                });
            }
        }


        [HttpGet]
        [Route("{orderId}")]
        [ResponseType(typeof(ResultDtoOrderStatus))]
        public IHttpActionResult GetOrderStatus([FromUri] int orderId)
        {
            // The order is looked up by id alone, so reading a status needs no interface key.
            var order = _onlineService.OnlineOrders.Get(orderId);
            if (order == null)
            {
                return Ok(new ResultDtoOrderStatus
                {
                    ResultType = (byte)ResulteType.Error,
                    Message = "Order error"
                });
            }
            // Status carries the raw OrderStatus byte stored with the order.
            var result = new ResultDtoOrderStatus
            {
                ResultType = (byte)ResulteType.Success,
                Status = order.OrderStatus,
                Message = "",
                OrderId = orderId
            };
            return Ok(result);
        }
    }
}
