/*
 * Declares what a customer service must provide: read-only host and API endpoint strings, key
 * lookups, and methods that take order, biker, status, report or category view-model data and
 * return the same type.
 */
using System.Collections.Generic;
using VMSCore.ViewModel;

namespace VMSCore.Customer
{
    interface ICustomerService
    {
        string Host { get; }
        string ExpressHost { get; }
        string AckApi { get; }
        string PickApi { get; }
        string AcceptApi { get; }
        string RejectApi { get; }
        string GetKey(string inpKey);
        string GetKeyOrder();
        Order GetOrder(Order order);
        FailOrder GetFailOrder(FailOrder order);
        Biker GetBiker(Biker biker);
        /// <summary>
        /// Takes an untyped object rather than a view-model type, so any argument compiles.
        /// </summary>
        Operator GetOperator(object operatorInfo);
        OrderStatus GetOrderStatus(OrderStatus orderStatus);
        List<Order> GetOrderList(List<Order> orders);
        List<OrderStatus> GetOrderStatusList(List<OrderStatus> orderStatusList);
        List<ProductSalesItem> GetProductsSalesReport(List<ProductSalesItem> productList);
        List<VendorCategory> GetVendorCategories(List<VendorCategory> vendorCategoryList);

    }
}
