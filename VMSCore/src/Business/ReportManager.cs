/*
 * Fetches three kinds of sales report for one vendor and date range from a remote API and wraps
 * each in a Result. Each method builds string query parameters, passes NetworkManager.Request a
 * success callback that parses the JSON payload and a failure callback that logs and copies the
 * server's code and message, then returns the result object those callbacks wrote into. Order and
 * product lists go through BaseInfo.CustomerService before being stored, while the summary is
 * stored as deserialized. An exception caught around the request is logged and its message copied
 * into the result.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NLog;
using System;
using System.Collections.Generic;
using VMSCore.Helper;
using VMSCore.ViewModel;

namespace VMSCore.Business
{
    public class ReportManager
    {
        /// <summary>
        /// The dates are forwarded as given, under the keys start_date and stop_date; their format
        /// is not checked here, so the caller must supply whatever the API expects.
        /// </summary>
        public static Result<List<VMSCore.ViewModel.Order>> GetReports(string startDate, string endDate, int vendorId)
        {
            Result<List<VMSCore.ViewModel.Order>> result = new Result<List<VMSCore.ViewModel.Order>>();
            try
            {
                Dictionary<string, string> param = new Dictionary<string, string>
                {
                    { "vendorId", vendorId.ToString() },
                    { "start_date", startDate },
                    { "stop_date", endDate },
                };
                // The lambdas capture the local result, so the object returned below carries
                // whatever the callbacks set by the time it is read.
                NetworkManager.Request(Helper.Enumerations.Api.GetReport, param, response =>
                {
                    var data = JObject.Parse(response.Data.ToString());
                    // The payload is nested: the "data" field is turned back into a string, parsed
                    // again, and its "orders" array is deserialized into Order view models.
                    var result0 = JsonConvert.DeserializeObject<List<ViewModel.Order>>(JObject.Parse(data["data"].ToString())["orders"].ToString());

                    result.Status = true;
                    // Only the success path sets Status to true; the raw list is replaced by what
                    // CustomerService.GetOrderList returns for it.
                    result.Response = BaseInfo.CustomerService.GetOrderList(result0);
                },
                response =>
                {
                    Logger logger = LogManager.GetCurrentClassLogger();
                    logger.Info("FailGetReports: " + response.Code + ":" + response.Message);

                    // On failure Status is left untouched and the server's Message and Code are
                    // copied so the caller can show or branch on them.
                    result.Message = response.Message;
                    result.Code = response.Code;
                }, null, BaseInfo.ReportTimeout);
            }
            catch (Exception ex)
            {
                Logger logger = LogManager.GetCurrentClassLogger();
                logger.Error(ex, " CatchGetReports");

                // A caught exception fills only Message; Code keeps its default because there is
                // no server response to take it from.
                result.Message = ex.Message;
            }
            return result;
        }

        public static Result<SummaryReport> GetSummaryReport(string startDate, string endDate, int vendorId)
        {
            Result<SummaryReport> result = new Result<SummaryReport>();
            try
            {
                Dictionary<string, string> param = new Dictionary<string, string>
                {
                    { "start_date", startDate },
                    { "stop_date", endDate },
                    { "vendorId", vendorId.ToString() },
                    { "paymentType", "CASH,ONLINE,CREDIT" }
                };
                NetworkManager.Request(Helper.Enumerations.Api.GetSummaryReport, param, response =>
                {
                    var data = JObject.Parse(response.Data.ToString());
                    // Unlike the list reports, the whole "data" object maps straight onto
                    // SummaryReport with no further lookup or post-processing.
                    var result0 = JsonConvert.DeserializeObject<SummaryReport>(data["data"].ToString());
                    result.Status = true;
                    result.Response = result0;
                },
                response =>
                {
                    Logger logger = LogManager.GetCurrentClassLogger();
                    logger.Info("FailGetSummaryReport: " + response.Code + ":" + response.Message);

                    result.Message = response.Message;
                    result.Code = response.Code;
                }, null, BaseInfo.ReportTimeout);
            }
            catch (Exception ex)
            {
                Logger logger = LogManager.GetCurrentClassLogger();
                logger.Error(ex, " CatchGetSummaryReport");

                result.Message = ex.Message;
            }
            return result;
        }

        public static Result<List<ViewModel.ProductSalesItem>> GetProductsReports(string startDate, string endDate, int vendorId)
        {
            Result<List<VMSCore.ViewModel.ProductSalesItem>> result = new Result<List<VMSCore.ViewModel.ProductSalesItem>>();
            try
            {
                Dictionary<string, string> param = new Dictionary<string, string>
                {
                    { "vendorId", vendorId.ToString() },
                    { "start_date", startDate },
                    { "stop_date", endDate },
                };
                NetworkManager.Request(Helper.Enumerations.Api.ProductSalesReport, param, response =>
                {
                    var data = JObject.Parse(response.Data.ToString());
                    // Same nested shape as the order report, but the array is read from the
                    // "products" field.
                    var result0 = JsonConvert.DeserializeObject<List<ProductSalesItem>>(JObject.Parse(data["data"].ToString())["products"].ToString());

                    result.Status = true;
                    // CustomerService.GetProductsSalesReport produces the stored list from the
                    // deserialized items.
                    result.Response = BaseInfo.CustomerService.GetProductsSalesReport(result0);
                },
                response =>
                {
                    Logger logger = LogManager.GetCurrentClassLogger();
                    logger.Info("FailGetProductSalesReports: " + response.Code + ":" + response.Message);

                    result.Message = response.Message;
                    result.Code = response.Code;
                }, null, BaseInfo.ReportTimeout);
            }
            catch (Exception ex)
            {
                Logger logger = LogManager.GetCurrentClassLogger();
                logger.Error(ex, " CatchGetProductSalesReports");

                result.Message = ex.Message;
            }
            return result;
        }
    }
}
