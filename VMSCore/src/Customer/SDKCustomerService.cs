/*
 * Adapts order, operator, sales-report and menu data from one customer backend into the shared
 * view models, and supplies the endpoints and form keys used for order actions. Endpoint paths and
 * keys switch on BaseInfo.TokenBased: when set, every action goes through one job endpoint and
 * keys are wrapped in a context data path. Most mappers zero OrderId and copy client-side ids into
 * integer Id fields, changing and returning the same objects. The menu mapper also drops
 * categories and products that lack client ids.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using VMSCore.Helper;
using VMSCore.ViewModel;

namespace VMSCore.Customer
{
    class SDKCustomerService : ICustomerService
    {
        string ICustomerService.Host => "https://newapi.orders.example/vms/v4/";
        string ICustomerService.ExpressHost => "https://express.orders.example/client/";
        /// <summary>
        /// With TokenBased set, the four action APIs differ only by the job name in the query
        /// string; otherwise each action has its own path under OrderPrefixApi.
        /// </summary>
        string ICustomerService.AckApi => BaseInfo.TokenBased ? $"{ BaseInfo.OrderPrefixApi}/job?job=vms_ack_order" : $"{ BaseInfo.OrderPrefixApi}/vms/v4/order/ack";
        string ICustomerService.PickApi => BaseInfo.TokenBased ? $"{ BaseInfo.OrderPrefixApi}/job?job=vms_pick_order" : $"{ BaseInfo.OrderPrefixApi}/vms/v4/order/pick";
        string ICustomerService.AcceptApi => BaseInfo.TokenBased ? $"{ BaseInfo.OrderPrefixApi}/job?job=vms_accept_order" : $"{ BaseInfo.OrderPrefixApi}/vms/v4/order/accept";
        string ICustomerService.RejectApi => BaseInfo.TokenBased ? $"{ BaseInfo.OrderPrefixApi}/job?job=vms_reject_order" : $"{ BaseInfo.OrderPrefixApi}/vms/v4/order/reject";
        /// <summary>
        /// Example: inpKey "status" becomes "context[data][status]" when TokenBased, and stays
        /// "status" otherwise.
        /// </summary>
        string ICustomerService.GetKey(string inpKey) => BaseInfo.TokenBased ? $"context[data][{inpKey}]" : $"{inpKey}";
        string ICustomerService.GetKeyOrder() => "orderCode";
        /// <summary>
        /// Convert.ToInt32 throws on a ClientFoodId that cannot be parsed or is outside the int
        /// range.
        /// </summary>
        Order ICustomerService.GetOrder(Order order)
        {
            order.OrderId = 0;
            foreach (var product in order.Products)
            {
                product.Id = System.Convert.ToInt32(product.ClientFoodId);
            }
            return order;
        }
        FailOrder ICustomerService.GetFailOrder(FailOrder order)
        {
            // OrderIdStr is copied into OrderCode before OrderId is zeroed, so the string id
            // survives.
            order.OrderCode = order.OrderIdStr;
            order.OrderId = 0;
            return order;
        }
        Biker ICustomerService.GetBiker(Biker biker)
        {
            biker.OrderId = 0;
            return biker;
        }
        Operator ICustomerService.GetOperator(dynamic resultJson)
        {
            // Deserializes the payload's data member into Operator; the dynamic typing binds
            // User's members at runtime. FullName joins first and last names with one space, so
            // "Ann" and "Lee" give "Ann Lee".
            dynamic data = JsonConvert.DeserializeObject<Operator>(resultJson.data.ToString());
            dynamic user = data.User;

            user.FullName = data.User.FirstName + " " + data.User.LastName;
            data.AppInfo = null;
            return data;
        }
        OrderStatus ICustomerService.GetOrderStatus(OrderStatus orderStatus)
        {
            orderStatus.OrderId = 0;
            return orderStatus;
        }
        List<Order> ICustomerService.GetOrderList(List<Order> orders)
        {
            foreach (var order in orders)
            {
                order.OrderId = 0;
                foreach (var product in order.Products)
                {
                    product.Id = System.Convert.ToInt32(product.ClientFoodId);
                }
            }
            return orders;
        }
        List<OrderStatus> ICustomerService.GetOrderStatusList(List<OrderStatus> orderStatusList)
        {
            foreach (var item in orderStatusList)
            {
                item.OrderId = 0;
            }
            return orderStatusList;
        }

        List<ProductSalesItem> ICustomerService.GetProductsSalesReport(List<ProductSalesItem> productList)
        {
            foreach (var item in productList)
            {
                // Both Id and CategoryId are converted from the client-side ids.
                item.Id = System.Convert.ToInt32(item.ClientFoodId);
                item.CategoryId = System.Convert.ToInt32(item.ClientCategoryId);
            }

            return productList;
        }

        List<VendorCategory> ICustomerService.GetVendorCategories(List<VendorCategory> vendorCategoryList)
        {
            // Iterating over ToList copies lets items be removed from the live lists without
            // breaking the enumeration.
            foreach (var category in vendorCategoryList.ToList())
            {
                if (!category.ClientCategoryId.HasValue)
                {
                    vendorCategoryList.Remove(category);
                    continue;
                }

                foreach (var product in category.VendorProducts.ToList())
                {
                    if (!product.ClientProductId.HasValue)
                    {
                        category.VendorProducts.Remove(product);
                        continue;
                    }

                    product.Id = System.Convert.ToInt32(product.ClientProductId);
                }

                // Runs only for categories that passed the HasValue check, so the conversion
                // always receives a value.
                category.CategoryId = System.Convert.ToInt32(category.ClientCategoryId);
            }

            return vendorCategoryList;
        }
    }
}
