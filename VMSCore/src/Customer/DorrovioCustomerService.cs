/*
 * Adapts the shared customer contract for one customer by supplying fixed endpoint addresses, a
 * key formatter and model converters. Most converters return the object they receive. Only two do
 * work: the failed-order converter fills the integer id from its string form, and the operator
 * converter builds an Operator and its app-update details from a dynamic JSON result.
 */
using System;
using System.Collections.Generic;
using VMSCore.ViewModel;
using Newtonsoft.Json;


namespace VMSCore.Customer
{
  

    class DorrovioCustomerService : ICustomerService
    {
       
        /// <summary>
        /// The endpoints are explicit interface members, so they can only be read through an
        /// ICustomerService reference.
        /// </summary>
        string ICustomerService.Host => "https://api-dev.grocer.example/vms/v1/";
        string ICustomerService.ExpressHost => "https://express.fooddelivery.example/client/";
        string ICustomerService.AckApi => "https://api-dev.grocer.example/vms/v1/order/ack";
        string ICustomerService.PickApi => "https://api-dev.grocer.example/vms/v1/order/pick";
        string ICustomerService.AcceptApi => "https://api-dev.grocer.example/vms/v1/order/accept";
        string ICustomerService.RejectApi => "https://api-dev.grocer.example/vms/v1/order/reject";

        string ICustomerService.GetKey(string inpKey)
        {
            return string.Format("{0}", inpKey);
        }

        string ICustomerService.GetKeyOrder()
        {
            return "orderId";
        }

        /// <summary>
        /// Returns the same instance it receives, as do the other single-object and list converters
        /// below.
        /// </summary>
        Order ICustomerService.GetOrder(Order order)
        {
            return order;
        }

        FailOrder ICustomerService.GetFailOrder(FailOrder order)
        {
            // Parses the text id, so "1234" gives 1234. A null string gives 0, and non-numeric or
            // out-of-range text throws.
            order.OrderId = Convert.ToInt32(order.OrderIdStr);
            return order;
        }

        Biker ICustomerService.GetBiker(Biker biker)
        {
            return biker;
        }

        Operator ICustomerService.GetOperator(Object resultJson)
        {
            // The result is read dynamically, so a missing data or config.app member fails only at
            // run time.
            dynamic result = resultJson;
            dynamic operatoObject = JsonConvert.DeserializeObject<Operator>(result.data.ToString());
            // The full name joins the first and last names with one space.
            operatoObject.User.FullName = operatoObject.User.FirstName + " " + operatoObject.User.LastName;
            AppInformation appInformation = JsonConvert.DeserializeObject<AppInformation>(result.data.config.app.ToString());
            // These casts copy the operator's update flags onto the app info, replacing any values
            // deserialized from the app section.
            appInformation.HasForceUpdate = (bool)operatoObject.ForcedUpdate;
            appInformation.HasNewUpdate = (bool)operatoObject.NewUpdate;
            operatoObject.AppInfo = appInformation;
            return operatoObject;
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
