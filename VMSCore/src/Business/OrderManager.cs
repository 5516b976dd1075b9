/*
 * Sends order actions and order queries from a vendor client to a remote service and wraps each
 * outcome in a Result. Public overloads take either a numeric order id or a string order code,
 * turn the id into a string and forward to one private Base method per action, so both forms build
 * the same request. Each call fills a string dictionary, often with field names mapped through
 * BaseInfo.CustomerService, and hands it to NetworkManager.Request with an Api value, a success
 * callback and a failure callback. It then returns the Result those callbacks wrote into.
 * Exceptions raised inside each request block are logged, and their message is copied into the
 * Result instead of propagating.
 */
namespace VMSCore.Business
{
    using Helper;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using NLog;
    using System;
    using System.Collections.Generic;
    using VMSCore.ViewModel;

    /// <summary>
    /// Static-only class with no fields; each method creates its own Result, so calls share no
    /// state here.
    /// </summary>
    public class OrderManager
    {
        /// <summary>
        /// Numeric-id entry point; the id's decimal text is what gets sent, so AckOrder(42, ...)
        /// builds the same request as AckOrder("42", ...).
        /// </summary>
        public static Result<bool> AckOrder(int orderId, int userId, int vendorId, Tuple<string, string> tokens)
        {
            return BaseAckOrder(orderId.ToString(), userId, vendorId, tokens);
        }

        /// <summary>
        /// Same forwarding as AckOrder; deviceId is passed through unchanged and ends up under the
        /// mapped "UDID" key.
        /// </summary>
        public static Result<bool> PickOrder(int orderId, int userId, int vendorId, string deviceId, Tuple<string, string> tokens)
        {
            return BasePickOrder(orderId.ToString(), userId, vendorId, deviceId, tokens);
        }

        /// <summary>
        /// Overload without vehicleType or hyperNumber; BaseAcceptOrder then sees its empty-string
        /// defaults and leaves both fields out of the request.
        /// </summary>
        public static Result<bool> AcceptOrder(int vendorId, int orderId, int deliveryPrice, int packingPrice, int totalPrice, int deltaPrice, int deliveryTime, int prepareTime, int addressId, string subscriptionCode, string deviceType, Tuple<string, string> tokens)
        {
            return BaseAcceptOrder(vendorId, orderId.ToString(), deliveryPrice, packingPrice, totalPrice, deltaPrice, deliveryTime, prepareTime, addressId, subscriptionCode, deviceType, tokens);
        }

        /// <summary>
        /// Only overload that passes vehicleType and hyperNumber; their position differs from
        /// BaseAcceptOrder, where they come last, after tokens. The string-code overloads have no
        /// matching variant, so these fields can be sent only with a numeric id.
        /// </summary>
        public static Result<bool> AcceptOrder(int vendorId, int orderId, int deliveryPrice, int packingPrice, int totalPrice, int deltaPrice, int deliveryTime, int prepareTime, int addressId, string subscriptionCode, string vehicleType, string hyperNumber, string deviceType, Tuple<string, string> tokens)
        {
            return BaseAcceptOrder(vendorId, orderId.ToString(), deliveryPrice, packingPrice, totalPrice, deltaPrice, deliveryTime, prepareTime, addressId, subscriptionCode, deviceType, tokens, vehicleType, hyperNumber);
        }

        /// <summary>
        /// Forwards to BaseNeedForCallOrder, which posts the reason id and comment to the
        /// OrderReject endpoint.
        /// </summary>
        public static Result<bool> NeedForCallOrder(int vendorId, int orderId, int reasonId, string reasonComment, Tuple<string, string> tokens)
        {
            return BaseNeedForCallOrder(vendorId, orderId.ToString(), reasonId, reasonComment, tokens);
        }

        /// <summary>
        /// No tokens are involved; the request goes out with a null token argument and the common
        /// timeout.
        /// </summary>
        public static Result<bool> SetSubscriptionCode(int orderId, string subscriptionCode)
        {
            return BaseSetSubscriptionCode(orderId.ToString(), subscriptionCode);
        }

        /// <summary>
        /// The conversion runs before any try block, so a null list throws here to the caller
        /// rather than becoming a Result message. Each id becomes its decimal string, e.g. [7, 19]
        /// becomes ["7", "19"].
        /// </summary>
        public static Result<List<OrderStatus>> CheckOrdersStatus(List<int> orderIds)
        {
            return BaseCheckOrdersStatus(orderIds.ConvertAll(i => i.ToString()));
        }

        /// <summary>
        /// Calls the string overload of OrderIsReady rather than the Base method, so both paths
        /// reach BaseOrderIsReady through it.
        /// </summary>
        public static Result<bool> OrderIsReady(int orderId)
        {
            return OrderIsReady(orderId.ToString());
        }

        /// <summary>
        /// Makes the same GetOrders request as GetAllOrders, but also returns the count field from
        /// the response and uses the report timeout instead of the common one.
        /// </summary>
        public static Result<OrdersList> GetAllOrdersFrmServer(int vendorId, string startDate, string endDate, int pageNumber, int pageSize)
        {
            // Written only by the callbacks or the catch below; if none of them writes to it, it
            // is returned as constructed.
            var res = new Result<OrdersList>();
            try
            {
                // Prepare input Data
                var data = new Dictionary<string, string>
                {
                    { "vendorId", vendorId.ToString() },
                    { "startDate", startDate },
                    { "endDate", endDate },
                    { "pageNumber", pageNumber.ToString() },
                    { "pageSize", pageSize.ToString() },
                };
                // Request the Apis
                NetworkManager.Request(Enumerations.Api.GetOrders, data, (response) =>
                {
                    // Get OrderList
                    dynamic orderList = JObject.Parse(response.Data.ToString());
                    // The response text must parse as an object whose data.result is an array of
                    // orders; a missing member makes the dynamic access or the deserialization
                    // throw.
                    var ordersList = JsonConvert.DeserializeObject<List<Order>>(
                        orderList.data.result.ToString());

                    // data.count is taken as the service sent it, not derived from the length of
                    // ordersList.
                    var ordersCount = JsonConvert.DeserializeObject<int>(
                        orderList.data.count.ToString());
                    var orders = new OrdersList();
                    // Orders pass through CustomerService.GetOrderList before being stored, so
                    // callers receive that method's output, not the raw deserialized list.
                    orders.Orders = BaseInfo.CustomerService.GetOrderList(ordersList);
                    orders.OrdersCount = ordersCount;
                    // Status is set only after both parses succeed; if either throws, Status and
                    // Response keep their constructed values.
                    res.Status = true;
                    res.Response = orders;
                }, (response) =>
                {
                    LogManager.GetCurrentClassLogger().Info("FailGetAllOrders: " + response.Code + ":" + response.Message);
                    // Only the message is copied on failure; Code stays unset here, unlike in
                    // GetAllOrders.
                    res.Message = response.Message;
                }, null, BaseInfo.ReportTimeout);
            }
            catch (Exception e)
            {
                // Catches failures from building the data or calling Request, and any callback
                // exception that surfaces through Request.
                LogManager.GetCurrentClassLogger().Error(e, " CatchGetAllOrders");
                res.Message = e.Message;
            }
            return res;
        }

        /// <summary>
        /// The string-code overloads mirror the numeric ones and skip the ToString conversion.
        /// </summary>
        public static Result<bool> AckOrder(string orderCode, int userId, int vendorId, Tuple<string, string> tokens)
        {
            return BaseAckOrder(orderCode, userId, vendorId, tokens);
        }

        public static Result<bool> PickOrder(string orderCode, int userId, int vendorId, string deviceId, Tuple<string, string> tokens)
        {
            return BasePickOrder(orderCode, userId, vendorId, deviceId, tokens);
        }

        public static Result<bool> AcceptOrder(int vendorId, string orderCode, int deliveryPrice, int packingPrice, int totalPrice, int deltaPrice, int deliveryTime, int prepareTime, int addressId, string subscriptionCode, string deviceType, Tuple<string, string> tokens)
        {
            return BaseAcceptOrder(vendorId, orderCode, deliveryPrice, packingPrice, totalPrice, deltaPrice, deliveryTime, prepareTime, addressId, subscriptionCode, deviceType, tokens);
        }

        public static Result<bool> NeedForCallOrder(int vendorId, string orderCode, int reasonId, string reasonComment, Tuple<string, string> tokens)
        {
            return BaseNeedForCallOrder(vendorId, orderCode, reasonId, reasonComment, tokens);
        }

        public static Result<bool> SetSubscriptionCode(string orderCode, string subscriptionCode)
        {
            return BaseSetSubscriptionCode(orderCode, subscriptionCode);
        }

        /// <summary>
        /// The list is passed through unchanged; BaseCheckOrdersStatus serializes it, so a null
        /// list here is sent as the JSON literal null rather than throwing.
        /// </summary>
        public static Result<List<OrderStatus>> CheckOrdersStatus(List<string> orderCodes)
        {
            return BaseCheckOrdersStatus(orderCodes);
        }

        public static Result<bool> OrderIsReady(string orderCode)
        {
            return BaseOrderIsReady(orderCode);
        }

        /// <summary>
        /// Returns only the processed order list and ignores the count in the response; on failure
        /// both Message and Code are copied.
        /// </summary>
        public static Result<List<Order>> GetAllOrders(int vendorId, string startDate, string endDate, int pageNumber, int pageSize)
        {
            var res = new Result<List<Order>>();
            try
            {
                // Prepare input Data
                var data = new Dictionary<string, string>
                {
                    { "vendorId", vendorId.ToString() },
                    { "startDate", startDate },
                    { "endDate", endDate },
                    { "pageNumber", pageNumber.ToString() },
                    { "pageSize", pageSize.ToString() },
                };
                // Request the Apis
                NetworkManager.Request(Enumerations.Api.GetOrders, data, (response) =>
                {
                    // Get OrderList
                    dynamic orderList = JObject.Parse(response.Data.ToString());
                    // Reads the same data.result path as GetAllOrdersFrmServer.
                    var juResult = JsonConvert.DeserializeObject<List<Order>>(
                        orderList.data.result.ToString());
                    
                    res.Status = true;
                    res.Response = BaseInfo.CustomerService.GetOrderList(juResult);
                }, (response) =>
                {
                    LogManager.GetCurrentClassLogger().Info("FailGetAllOrders: " + response.Code + ":" + response.Message);
                    res.Message = response.Message;
                    res.Code = response.Code;
                }, null, BaseInfo.CommonTimeout);
            }
            catch (Exception e)
            {
                LogManager.GetCurrentClassLogger().Error(e, " CatchGetAllOrders");
                res.Message = e.Message;
            }
            return res;
        }

        /// <summary>
        /// Sends an empty dictionary, so the Api value alone identifies the request.
        /// </summary>
        public static Result<List<DeclineReason>> GetDeclineReasons()
        {
            var res = new Result<List<DeclineReason>>();
            try
            {
                // Prepare input Data
                var data = new Dictionary<string, string>();
                // Request the Apis
                NetworkManager.Request(Enumerations.Api.DeclineReasons, data, (response) =>
                {
                    // Get reasons
                    dynamic reasons = JObject.Parse(response.Data.ToString());
                    // The array at data.declineReasons is returned as deserialized, without
                    // mapping through CustomerService.
                    var result = JsonConvert.DeserializeObject<List<DeclineReason>>(
                        reasons.data.declineReasons.ToString());
                    res.Status = true;
                    res.Response = result;
                }, (response) =>
                {
                    // Failed to get reasons
                    LogManager.GetCurrentClassLogger().Info("FailGetDeclineReasons: " + response.Code + ":" + response.Message);
                    res.Message = response.Message;
                    res.Code = response.Code;
                }, null, BaseInfo.CommonTimeout);
            }
            catch (Exception e)
            {
                LogManager.GetCurrentClassLogger().Error(e, " CatchGetDeclineReasons");
                res.Message = e.Message;
            }
            return res;
        }

        /// <summary>
        /// Unlike the Base methods, the keys here are literal strings rather than GetKey results,
        /// and no tokens are passed.
        /// </summary>
        public static Result<bool> ProductReplacement(int orderId, string foodId, string firstSuggetion, string secondSuggestion)
        {
            var res = new Result<bool>();
            try
            {
                // Prepare input Data
                var data = new Dictionary<string, string>
                {
                    { "orderId", orderId.ToString() },
                    {"productVariationVmsFoodId" , foodId },
                    {"replacementProductVmsFoodIdsOrBarcodes[0]" , firstSuggetion },
                    {"replacementProductVmsFoodIdsOrBarcodes[1]" , secondSuggestion }
                };

                // The two suggestions are sent as indexed entries [0] and [1] of one array field;
                // both entries are always present, even when a suggestion is null or empty.
                NetworkManager.Request(Enumerations.Api.ProductReplacement, data, (response) =>
                {
                    // The response body is not read; any success callback counts as true.
                    res.Status = true;
                    res.Response = true;
                }, (response) =>
                {
                    LogManager.GetCurrentClassLogger().Info("FailProductReplacement: " + response.Code + ":" + response.Message);
                    res.Message = response.Message;
                    res.Code = response.Code;
                }, null, BaseInfo.CommonTimeout);
            }
            catch (Exception e)
            {
                LogManager.GetCurrentClassLogger().Error(e, " CatchProductReplacement");
                res.Message = e.Message;
            }
            return res;
        }
        
        /// <summary>
        /// Wire field names come from CustomerService.GetKey, so they depend on that mapping. The
        /// four token-using Base methods call Request without a timeout argument.
        /// </summary>
        private static Result<bool> BaseAckOrder(string orderId, int userId, int vendorId, Tuple<string, string> tokens)
        {
            var res = new Result<bool>();
            // If GetKey maps two names to the same key, the collection initializer's Add throws,
            // and the catch records that message in res.
            try
            {
                // Prepare input Data
                var data = new Dictionary<string, string>
                {
                    { BaseInfo.CustomerService.GetKey("orderId"), orderId.ToString() },
                    { BaseInfo.CustomerService.GetKey("userId"), userId.ToString() },
                    { BaseInfo.CustomerService.GetKey("vendorId"), vendorId.ToString() }
                };

                // Request the Apis
                NetworkManager.Request(Enumerations.Api.OrderAck, data, (response) =>
                {
                    // Success is recorded without reading the response body.
                    res.Status = true;
                    res.Response = true;
                }, (response) =>
                {
                    LogManager.GetCurrentClassLogger().Info("FailAckOrder: " + response.Code + ":" + response.Message);
                    res.Message = response.Message;
                    res.Code = response.Code;
                }, tokens);
            }
            catch (Exception e)
            {
                // A null orderId makes orderId.ToString() throw inside the try, so it ends here as
                // a logged error with its message in res.
                LogManager.GetCurrentClassLogger().Error(e, " CatchAckOrder");
                res.Message = e.Message;
            }
            return res;
        }

        /// <summary>
        /// Adds the device id under the mapped "UDID" key; a null deviceId is still added, as a
        /// null value.
        /// </summary>
        private static Result<bool> BasePickOrder(string orderId, int userId, int vendorId, string deviceId, Tuple<string, string> tokens)
        {
            var res = new Result<bool>();
            try
            {
                // Prepare input Data
                var data = new Dictionary<string, string>
                {
                    { BaseInfo.CustomerService.GetKey("orderId"), orderId.ToString() },
                    { BaseInfo.CustomerService.GetKey("userId"), userId.ToString() },
                    { BaseInfo.CustomerService.GetKey("vendorId"), vendorId.ToString() },
                    { BaseInfo.CustomerService.GetKey("UDID"), deviceId}
                };

                // Request the Apis
                NetworkManager.Request(Enumerations.Api.OrderPick, data, (response) =>
                {
                    res.Status = true;
                    res.Response = true;
                }, (response) =>
                {
                    LogManager.GetCurrentClassLogger().Info("FailPickOrder: " + response.Code + ":" + response.Message);
                    res.Message = response.Message;
                    res.Code = response.Code;
                }, tokens);
            }
            catch (Exception e)
            {
                LogManager.GetCurrentClassLogger().Error(e, " CatchPickOrder");
                res.Message = e.Message;
            }
            return res;
        }

        /// <summary>
        /// vehicleType and hyperNumber default to empty strings so that the overloads without them
        /// can omit them.
        /// </summary>
        private static Result<bool> BaseAcceptOrder(int vendorId, string orderId, int deliveryPrice, int packingPrice, int totalPrice, int deltaPrice, int deliveryTime, int prepareTime, int addressId, string subscriptionCode, string deviceType, Tuple<string, string> tokens, string vehicleType = "", string hyperNumber = "")
        {
            var res = new Result<bool>();
            // prepareTime is sent under the mapped "riderPickupTime" key, deltaPrice under "delta"
            // and subscriptionCode under "subscription". The ints go out as decimal text with no
            // range check, so a deltaPrice of -500 is sent as "-500".
            try
            {
                // Prepare input Data
                var data = new Dictionary<string, string>
                {
                    { BaseInfo.CustomerService.GetKey("orderId"), orderId.ToString() },
                    { BaseInfo.CustomerService.GetKey("vendorId"), vendorId.ToString() },
                    { BaseInfo.CustomerService.GetKey("deliveryPrice"), deliveryPrice.ToString() },
                    { BaseInfo.CustomerService.GetKey("packingPrice"), packingPrice.ToString() },
                    { BaseInfo.CustomerService.GetKey("totalPrice"), totalPrice.ToString() },
                    { BaseInfo.CustomerService.GetKey("delta"), deltaPrice.ToString() },
                    { BaseInfo.CustomerService.GetKey("deliveryTime"), deliveryTime.ToString() },
                    { BaseInfo.CustomerService.GetKey("riderPickupTime"), prepareTime.ToString() },
                    { BaseInfo.CustomerService.GetKey("addressId"), addressId.ToString() },
                    { BaseInfo.CustomerService.GetKey("subscription"), subscriptionCode },
                    { BaseInfo.CustomerService.GetKey("deviceType"), deviceType },
                };

                // Added only when the value holds non-whitespace text, so null, "" and "  " all
                // leave the field out; the key is literal, not mapped through GetKey.
                if (!string.IsNullOrWhiteSpace(vehicleType))
                {
                    data.Add("vehicleType", vehicleType);
                }

                if (!string.IsNullOrWhiteSpace(hyperNumber))
                {
                    // hyperNumber is sent under the field name factorNumber.
                    data.Add("factorNumber", hyperNumber);
                }

                // Request the Apis
                NetworkManager.Request(Enumerations.Api.OrderAccept, data, (response) =>
                {
                    res.Status = true;
                    res.Response = true;
                }, (response) =>
                {
                    LogManager.GetCurrentClassLogger().Info("FailAcceptOrder: " + response.Code + ":" + response.Message);
                    res.Message = response.Message;
                    res.Code = response.Code;
                }, tokens);
            }
            catch (Exception e)
            {
                LogManager.GetCurrentClassLogger().Error(e, "CatchAcceptOrder: ");
                res.Message = e.Message;
            }
            return res;
        }

        /// <summary>
        /// Posts to OrderReject and logs under Reject tags; a null reasonComment is still added, as
        /// a null value.
        /// </summary>
        private static Result<bool> BaseNeedForCallOrder(int vendorId, string orderId, int reasonId, string reasonComment, Tuple<string, string> tokens)
        {
            var res = new Result<bool>();
            try
            {
                // Prepare input Data
                var data = new Dictionary<string, string>
                {
                    { BaseInfo.CustomerService.GetKey("vendorId"), vendorId.ToString() },
                    { BaseInfo.CustomerService.GetKey("orderId"), orderId.ToString() },
                    { BaseInfo.CustomerService.GetKey("reasonId"), reasonId.ToString() },
                    { BaseInfo.CustomerService.GetKey("comment"), reasonComment },
                };

                // Request the Apis
                NetworkManager.Request(Enumerations.Api.OrderReject, data, (response) =>
                {
                    res.Status = true;
                    res.Response = true;
                }, (response) =>
                {
                    LogManager.GetCurrentClassLogger().Info("FailRejectOrder: " + response.Code + ":" + response.Message);
                    res.Message = response.Message;
                    res.Code = response.Code;
                }, tokens);
            }
            catch (Exception e)
            {
                LogManager.GetCurrentClassLogger().Error(e, " CatchRejectOrder");
                res.Message = e.Message;
            }
            return res;
        }

        /// <summary>
        /// The order key comes from GetKeyOrder rather than GetKey and is paired with the literal
        /// key "subscribeCode".
        /// </summary>
        private static Result<bool> BaseSetSubscriptionCode(string orderCode, string subscriptionCode)
        {
            var lockObj = new object();

            lock (lockObj)
            {
                var res = new Result<bool>();
                try
                {
                    var data = new Dictionary<string, string>
                    {
                        {BaseInfo.CustomerService.GetKeyOrder(), orderCode},
                        {"subscribeCode", subscriptionCode}
                    };

                    // Sent without tokens and with the common timeout; success needs no response
                    // body.
                    NetworkManager.Request(Enumerations.Api.SetUserSubscription, data,
                        (response) =>
                        {
                            res.Status = true;
                            res.Response = true;
                        }, (response) =>
                        {
                            LogManager.GetCurrentClassLogger()
                                .Info("FailSetSubscriptionCode: " + response.Code + ":" + response.Message);
                            res.Message = response.Message;
                            res.Code = response.Code;
                        }, null, BaseInfo.CommonTimeout);
                }
                catch (Exception ex)
                {
                    LogManager.GetCurrentClassLogger().Error(ex, " CatchSetSubscriptionCode");
                    res.Message = ex.Message;
                }
                return res;
            }
        }

        private static Result<List<OrderStatus>> BaseCheckOrdersStatus(List<string> orderCodes)
        {
            var res = new Result<List<OrderStatus>>();
            try
            {
                // All codes travel as one JSON array string under "orders", e.g. ["A1","B2"] is
                // sent as the single value ["A1","B2"], and an empty list as [].
                var orders = JsonConvert.SerializeObject(orderCodes);
                // Prepare input Data
                var data = new Dictionary<string, string>
                {
                    {"orders", orders }
                };

                NetworkManager.Request(Enumerations.Api.OrdersStatus, data, (response) =>
                {
                    // Get order statuses
                    dynamic status = response.Data;
                    // Unlike the other readers, response.Data is used as a dynamic value directly,
                    // without JObject.Parse, so it must already expose data.OrderStatusArray.
                    var result = JsonConvert.DeserializeObject<List<OrderStatus>>(
                        status.data.OrderStatusArray.ToString());
                    res.Status = true;
                    // Statuses pass through CustomerService.GetOrderStatusList before being
                    // returned.
                    res.Response = BaseInfo.CustomerService.GetOrderStatusList(result);
                }, (response) =>
                {
                    LogManager.GetCurrentClassLogger().Info("FailCheckOrdersStatus: " + response.Code + ":" + response.Message);
                    res.Message = response.Message;
                    res.Code = response.Code;
                }, null, BaseInfo.CommonTimeout);
            }
            catch (Exception ex)
            {
                LogManager.GetCurrentClassLogger().Error(ex, "CatchCheckOrdersStatus");
                res.Message = ex.Message;
            }
            return res;
        }

        /// <summary>
        /// Single-field request keyed by GetKeyOrder; success needs no response body, and the log
        /// tags use the FoodReady name.
        /// </summary>
        private static Result<bool> BaseOrderIsReady(string orderCode)
        {
            var res = new Result<bool>();
            try
            {
                // Prepare input Data
                var data = new Dictionary<string, string>
                {
                    { BaseInfo.CustomerService.GetKeyOrder(), orderCode },
                };

                // Request the Apis
                NetworkManager.Request(Enumerations.Api.OrderReady, data, (response) =>
                {
                    res.Status = true;
                    res.Response = true;
                }, (response) =>
                {
                    LogManager.GetCurrentClassLogger().Info("FailFoodReady: " + response.Code + ":" + response.Message);
                    res.Message = response.Message;
                    res.Code = response.Code;
                }, null, BaseInfo.CommonTimeout);
            }
            catch (Exception ex)
            {
                LogManager.GetCurrentClassLogger().Error(ex, "CatchFoodReady");
                res.Message = ex.Message;
            }
            return res;
        }
    }
}
