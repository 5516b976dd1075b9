/*
 * Adapts the shared customer-service interface for one customer by supplying fixed hosts,
 * order-action endpoints and request keys. It passes most view-model objects back unchanged. The
 * endpoints and keys switch on whether BaseInfo is token based. Only failed orders and the
 * operator are reshaped: the failed order gets a numeric id parsed from its string form, and the
 * operator is built from a dynamic JSON response.
 */
using System.Collections.Generic;
using VMSCore.Helper;

namespace VMSCore.Customer
{
    using ViewModel;
    using Newtonsoft.Json;
    internal class RalmelorCustomerService: ICustomerService
    {
        string ICustomerService.Host => "https://newapi.ralmelor.example/vms/v1/";
        string ICustomerService.ExpressHost => "https://express.ralmelor.example/client/";
        /// <summary>
        /// When TokenBased is true, each action goes through one job endpoint named in the query
        /// string; otherwise it uses a REST path under the order prefix. BaseInfo is read on every
        /// access, so a change applies to the next call.
        /// </summary>
        string ICustomerService.AckApi => BaseInfo.TokenBased ? BaseInfo.OrderPrefixApi + "/job?job=vms_ack_order" : BaseInfo.OrderPrefixApi + "/vms/v1/order/ack";
        string ICustomerService.PickApi => BaseInfo.TokenBased ? BaseInfo.OrderPrefixApi + "/job?job=vms_pick_order" : BaseInfo.OrderPrefixApi + "/vms/v1/order/pick";
        string ICustomerService.AcceptApi => BaseInfo.TokenBased ? BaseInfo.OrderPrefixApi + "/job?job=vms_accept_order" : BaseInfo.OrderPrefixApi + "/vms/v1/order/accept";
        string ICustomerService.RejectApi => BaseInfo.TokenBased ? BaseInfo.OrderPrefixApi + "/job?job=vms_reject_order" : BaseInfo.OrderPrefixApi + "/vms/v1/order/reject";
        
        string ICustomerService.GetKey(string inpKey)
        {
            // Token-based requests nest fields, so "orderId" becomes "context[data][orderId]";
            // otherwise the key is returned as given.
            return BaseInfo.TokenBased ? $"context[data][{inpKey}]" : $"{inpKey}";
        }

        string ICustomerService.GetKeyOrder()
        {
            return "orderId";
        }

        Order ICustomerService.GetOrder(Order order)
        {
            return order;
        }

        FailOrder ICustomerService.GetFailOrder(FailOrder order)
        {
            // Convert.ToInt32 returns 0 for a null string and throws on non-numeric or
            // out-of-range text.
            order.OrderId = global::System.Convert.ToInt32(order.OrderIdStr);
            return order;
        }

        Biker ICustomerService.GetBiker(Biker biker)
        {
            return biker;
        }

        Operator ICustomerService.GetOperator(dynamic resultJson)
        {
            // The operator and the app configuration come from two parts of the same response:
            // data itself, and data.app.config.data.
            var ret = JsonConvert.DeserializeObject<Operator>(resultJson.data.ToString());
            ret.User.FullName = ret.User.FirstName + " " + ret.User.LastName;

            AppInformation appInfo = JsonConvert.DeserializeObject<AppInformation>(resultJson.data.app.config.data.ToString());
            // The update flags are taken from the operator payload, not from the config block.
            appInfo.HasForceUpdate = (bool) ret.ForcedUpdate;
            appInfo.HasNewUpdate  = (bool) ret.NewUpdate;
            ret.AppInfo = appInfo;
            return ret;
        }
        
        OrderStatus ICustomerService.GetOrderStatus(OrderStatus orderStatus)
        {
            return orderStatus;
        }
        List<Order> ICustomerService.GetOrderList(List<Order> orders)
        {
            return orders;
        }

        List<OrderStatus> ICustomerService.GetOrderStatusList(List<OrderStatus> orderStatusList)
        {
            return orderStatusList;
        }

        List<ProductSalesItem> ICustomerService.GetProductsSalesReport(List<ProductSalesItem> productList)
        {
            return productList;
        }

        List<VendorCategory> ICustomerService.GetVendorCategories(List<VendorCategory> vendorCategoryList)
        {
            return vendorCategoryList;
        }
    }
}
