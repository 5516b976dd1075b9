/*
 * Supplies one customer's settings for the shared ICustomerService contract. It provides fixed API
 * hosts and order action endpoints whose paths switch on BaseInfo.TokenBased between a job-query
 * form and a REST-style form. It also sets how request keys are named. Most model hooks return
 * their input unchanged. Only failed orders get their numeric id parsed from the string field, and
 * operator info is rebuilt from a raw JSON response.
 */
using System.Collections.Generic;
using VMSCore.Helper;
using VMSCore.ViewModel;
using Newtonsoft.Json;

namespace VMSCore.Customer
{
    internal class MinolinCustomerService : ICustomerService
    {
        string ICustomerService.Host
        {
            get
            {
                return "https://newapi.vendorpanel.example/vms/v1/";
            }
        }

        string ICustomerService.ExpressHost
        {
            get
            {
                return "https://express.vendorpanel.example/client/";
            }
        }

        string ICustomerService.AckApi
        {
            get
            {
                // Both forms append to BaseInfo.OrderPrefixApi, so that prefix must be set before
                // this is read. The same token-based switch repeats for pick, accept and reject.
                return BaseInfo.TokenBased ? (BaseInfo.OrderPrefixApi + "/job?job=vms_ack_order") : (BaseInfo.OrderPrefixApi + "/vms/v1/order/ack");
            }
        }

        string ICustomerService.PickApi
        {
            get
            {
                if (BaseInfo.TokenBased)
                {
                    return BaseInfo.OrderPrefixApi + "/job?job=vms_pick_order";
                }
                return BaseInfo.OrderPrefixApi + "/vms/v1/order/pick";
            }
        }

        string ICustomerService.AcceptApi
        {
            get
            {
                if (BaseInfo.TokenBased)
                {
                    return BaseInfo.OrderPrefixApi + "/job?job=vms_accept_order";
                }
                return BaseInfo.OrderPrefixApi + "/vms/v1/order/accept";
            }
        }

        string ICustomerService.RejectApi
        {
            get
            {
                if (BaseInfo.TokenBased)
                {
                    return BaseInfo.OrderPrefixApi + "/job?job=vms_reject_order";
                }
                return BaseInfo.OrderPrefixApi + "/vms/v1/order/reject";
            }
        }

        string ICustomerService.GetKey(string inpKey)
        {
            // In token-based mode a key is nested under context data, so "orderId" becomes
            // "context[data][orderId]"; otherwise the key is used as is.
            return (BaseInfo.TokenBased ? ("context[data][" + inpKey + "]") : inpKey);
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
            // Convert.ToInt32 throws on a non-numeric string and gives 0 for null, so OrderIdStr
            // must hold a valid integer for OrderId to be meaningful.
            order.OrderId = System.Convert.ToInt32(order.OrderIdStr);
            return order;
        }

        Biker ICustomerService.GetBiker(Biker biker)
        {
            return biker;
        }

        Operator ICustomerService.GetOperator(object resultJson)
        {
            dynamic json = resultJson;
            // The response must carry a data object. It is read twice: once whole as the Operator,
            // and again at data.app.config.data for the app settings.
            dynamic operatorInfo = JsonConvert.DeserializeObject<Operator>(json.data.ToString());
            // FullName joins first and last name with one space, for example "Ann" and "Lee" give
            // "Ann Lee".
            operatorInfo.User.FullName = operatorInfo.User.FirstName + " " + operatorInfo.User.LastName;
            AppInformation appInformation = JsonConvert.DeserializeObject<AppInformation>(json.data.app.config.data.ToString());
            // The update flags live on the operator payload and are copied onto the app settings
            // before those settings are attached to the operator.
            appInformation.HasForceUpdate = (bool)operatorInfo.ForcedUpdate;
            appInformation.HasNewUpdate = (bool)operatorInfo.NewUpdate;
            operatorInfo.AppInfo = appInformation;
            return operatorInfo;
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
