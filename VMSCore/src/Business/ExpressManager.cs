/*
 * Wraps the Express service calls (credit balance, trip pricing, creation, payment link, detail,
 * report, cancellation) and a reverse-geocoding map call, each as a static method returning a
 * Result. Every method follows one pattern: it builds query parameters or a JSON body, passes them
 * to NetworkManager with a success callback and a failure callback, and returns the Result those
 * callbacks fill in. Success callbacks parse response.Data with JObject and read fields under
 * "data", except the map call, which reads a top-level field. Failures are logged at Info level,
 * and exceptions caught here are logged at Error level; in both cases only Result.Message is set.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using NLog;
using Newtonsoft.Json.Linq;
using VMSCore.Helper;
using VMSCore.ViewModel;

namespace VMSCore.Business
{
    /// <summary>
    /// Stateless static facade; the only shared inputs are the BaseInfo.Token passed to Express
    /// calls and the per-call Result object the lambdas capture.
    /// </summary>
    public class ExpressManager
    {
        /// <summary>
        /// Reads the account balance from data.balance, e.g. {"data":{"balance":1500}} gives
        /// Response 1500 and Status true.
        /// </summary>
        public static Result<int> GetCredit()
        {
            // The callbacks write into this captured object, so the returned value shows the
            // outcome only if NetworkManager runs a callback before ExpressRequest returns.
            Result<int> result = new Result<int>();
            try
            {
                // The credit endpoint takes no parameters, so an empty dictionary is sent.
                Dictionary<string, string> requestParams = new Dictionary<string, string>();
                NetworkManager.ExpressRequest(Enumerations.Api.ExpressCredit, requestParams, (NetworkManager.SuccessResponse response) =>
                {
                    dynamic expressResponse = JObject.Parse(response.Data.ToString());
                    result.Status = true;
                    // balance is turned back into text and deserialized as int, so a value that
                    // isn't a whole number fails to parse here.
                    result.Response = JsonConvert.DeserializeObject<int>(expressResponse.data.balance.ToString());
                },
                (NetworkManager.FailureResponse response) =>
                {
                    LogManager.GetCurrentClassLogger().Info("FailGetCredit: " + response.Code + ":" + response.Message);
                    // On failure Status is not set here, and Message holds the server's text for
                    // the caller to show.
                    result.Message = response.Message;
                }, BaseInfo.Token);
            }
            catch (Exception e)
            {
                LogManager.GetCurrentClassLogger().Error(e, " CatchGetCredit");
                result.Message = e.Message;
            }
            return result;
        }

        /// <summary>
        /// Prices a trip by posting the serialized ExpressTrip and returns two cost options in a
        /// fixed order.
        /// </summary>
        public static Result<List<TripCostInfo>> ExpressCalculateTrip(ExpressTrip tripInfo)
        {

            Result<List<TripCostInfo>> result = new Result<List<TripCostInfo>>();
            try
            {
                // The whole trip object goes as the JSON body through ExpressRequestBody rather
                // than as query parameters.
                string requestBody = JsonConvert.SerializeObject(tripInfo);

                NetworkManager.ExpressRequestBody(Enumerations.Api.ExpressCalculateTrip, requestBody, (NetworkManager.SuccessResponse response) =>
                {
                    dynamic expressResponse = JObject.Parse(response.Data.ToString());
                    TripCostInfo tripCostWithPay = JsonConvert.DeserializeObject<TripCostInfo>(expressResponse.data.withReturn.ToString());
                    TripCostInfo tripCostWithoutPay = JsonConvert.DeserializeObject<TripCostInfo>(expressResponse.data.withoutReturn.ToString());
                    // Index 0 always holds data.withReturn and index 1 holds data.withoutReturn;
                    // callers that pick an option by position depend on this order.
                    List<TripCostInfo> trips = new List<TripCostInfo>();
                    trips.Add(tripCostWithPay);
                    trips.Add(tripCostWithoutPay);
                    result.Status = true;
                    result.Response = trips;
                },
                (NetworkManager.FailureResponse response) =>
                {
                    LogManager.GetCurrentClassLogger().Info("FailExpressCalculateTrip: " + response.Code + ":" + response.Message);
                    result.Message = response.Message;
                }, BaseInfo.Token);
            }
            catch (Exception e)
            {
                LogManager.GetCurrentClassLogger().Error(e, " CatchExpressCalculateTrip");
                result.Message = e.Message;
            }
            return result;
        }

        /// <summary>
        /// Creates a trip from the same ExpressTrip body used for pricing and returns the numeric
        /// trip id with the order code.
        /// </summary>
        public static Result<Tuple<int, string>> ExpressCreateTrip(ExpressTrip tripInfo)
        {

            Result<Tuple<int, string>> result = new Result<Tuple<int, string>>();
            try
            {

                string requestBody = JsonConvert.SerializeObject(tripInfo);
                NetworkManager.ExpressRequestBody(Enumerations.Api.ExpressCreateTrip, requestBody, (NetworkManager.SuccessResponse response) =>
                {
                    dynamic expressResponse = JObject.Parse(response.Data.ToString());
                    // tripId must parse as int; orderCode is taken as text and is the key the
                    // payment, detail and cancel calls send as "orderCode".
                    var tripId = JsonConvert.DeserializeObject<int>(expressResponse.data.tripId.ToString());
                    var tripCode = expressResponse.data.orderCode.ToString();

                    // Response is assigned before Status, so Status true always comes with a
                    // filled tuple.
                    result.Response = new Tuple<int, string>(tripId, tripCode);
                    result.Status = true;
                },
                (NetworkManager.FailureResponse response) =>
                {
                    LogManager.GetCurrentClassLogger().Info("FailExpressCreateTrip: " + response.Code + ":" + response.Message);
                    result.Message = response.Message;
                }, BaseInfo.Token);
            }
            catch (Exception e)
            {
                LogManager.GetCurrentClassLogger().Error(e, " CatchExpressCreateTrip");
                result.Message = e.Message;
            }
            return result;
        }

        /// <summary>
        /// Asks the service to issue a payment link for an order, given the amount and the user's
        /// cellphone.
        /// </summary>
        public static Result<bool> ExpressPaymentLink(string tripCode, int price, string phone)
        {
            Result<bool> result = new Result<bool>();
            try
            {
                Dictionary<string, string> requestParams = new Dictionary<string, string>
                        {
                            {"orderCode",tripCode },
                            {"amount",price.ToString() },
                            {"userCellphone", phone }
                        };
                NetworkManager.ExpressRequest(Enumerations.Api.ExpressPaymentLink, requestParams, (NetworkManager.SuccessResponse response) =>
                {
                    // Success is inferred from the success callback alone; the response body is
                    // not read, so no link or payment data comes back to the caller.
                    result.Response = true;
                    result.Status = true;
                },
                (NetworkManager.FailureResponse response) =>
                {
                    LogManager.GetCurrentClassLogger().Info("FailExpressPaymentLink: " + response.Code + ":" + response.Message);
                    result.Message = response.Message;
                }, BaseInfo.Token);
            }
            catch (Exception e)
            {
                LogManager.GetCurrentClassLogger().Error(e, " CatchExpressPaymentLink");
                result.Message = e.Message;
            }
            return result;
        }

        /// <summary>
        /// Fetches one trip by its order code, reading the object under data.trip.
        /// </summary>
        public static Result<TripDetail> ExpressTripDetail(string tripCode)
        {
            Result<TripDetail> result = new Result<TripDetail>();
            try
            {
                Dictionary<string, string> requestParams = new Dictionary<string, string>{
                        {
                           "orderCode",tripCode
                        }
                    };
                NetworkManager.ExpressRequest(Enumerations.Api.ExpressTripDetail, requestParams, (NetworkManager.SuccessResponse response) =>
                {
                    dynamic expressResponse = JObject.Parse(response.Data.ToString());
                    // The nested trip object is re-serialized and mapped onto TripDetail, so only
                    // matching fields are filled.
                    result.Response = JsonConvert.DeserializeObject<TripDetail>(expressResponse.data.trip.ToString());
                    result.Status = true;
                },
                (NetworkManager.FailureResponse response) =>
                {
                    LogManager.GetCurrentClassLogger().Info("FailExpressTripDetail: " + response.Code + ":" + response.Message);
                    result.Message = response.Message;
                }, BaseInfo.Token);
            }
            catch (Exception e)
            {
                LogManager.GetCurrentClassLogger().Error(e, " CatchExpressTripDetail");
                result.Message = e.Message;
            }
            return result;
        }
        /// <summary>
        /// Lists trips for the current token from data.trips; an empty JSON array gives an empty
        /// list with Status true.
        /// </summary>
        public static Result<List<TripDetail>> ExpressReport()
        {
            Result<List<TripDetail>> result = new Result<List<TripDetail>>();
            try
            {
                Dictionary<string, string> requestParams = new Dictionary<string, string>();
                NetworkManager.ExpressRequest(Enumerations.Api.ExpressReport, requestParams, (NetworkManager.SuccessResponse response) =>
                {
                    dynamic expressResponse = JObject.Parse(response.Data.ToString());
                    // Deserializes straight to List<TripDetail>; a null data.trips would fail at
                    // ToString inside this callback.
                    result.Response = JsonConvert.DeserializeObject<List<TripDetail>>(expressResponse.data.trips.ToString());
                    result.Status = true;
                },
                (NetworkManager.FailureResponse response) =>
                {
                    LogManager.GetCurrentClassLogger().Info("FailExpressReport: " + response.Code + ":" + response.Message);
                    result.Message = response.Message;
                }, BaseInfo.Token);
            }
            catch (Exception e)
            {
                LogManager.GetCurrentClassLogger().Error(e, " CatchExpressReport");
                result.Message = e.Message;
            }
            return result;
        }
        /// <summary>
        /// Cancels a trip by order code; success is indicated only by Status.
        /// </summary>
        public static Result<bool> ExpressCancelTrip(string tripCode)
        {
            Result<bool> result = new Result<bool>();
            try
            {
                Dictionary<string, string> requestParams = new Dictionary<string, string>
                        {
                            {"orderCode",tripCode }
                        };
                NetworkManager.ExpressRequest(Enumerations.Api.ExpressCancelTrip, requestParams, (NetworkManager.SuccessResponse response) =>
                {
                    // Response is never set, so it keeps its default value even on success and
                    // callers must check Status.
                    result.Status = true;
                },
                (NetworkManager.FailureResponse response) =>
                {
                    LogManager.GetCurrentClassLogger().Info("FailCancelTrip: " + response.Code + ":" + response.Message);
                    result.Message = response.Message;
                }, BaseInfo.Token);
            }
            catch (Exception e)
            {
                LogManager.GetCurrentClassLogger().Error(e, " CatchCancelTrip");
                result.Message = e.Message;
            }
            return result;
        }

        /// <summary>
        /// Reverse-geocodes a coordinate to a short address through the map service instead of the
        /// Express API.
        /// </summary>
        public static Result<string> ExpressReverse(double lat, double lng)
        {
            Result<string> result = new Result<string>();
            try
            {
                Dictionary<string, string> requestParams = new Dictionary<string, string>
                {
                    {"lat",lat.ToString().Replace('/', '.') },
                    {"lon",lng.ToString().Replace('/', '.') }
                };
                // MapRequest is called without BaseInfo.Token, unlike every Express call in this
                // class.
                NetworkManager.MapRequest(Enumerations.Api.ExpressReverse, requestParams, (NetworkManager.SuccessResponse response) =>
                {
                    dynamic expressResponse = JObject.Parse(response.Data.ToString());
                    // address_compact is read from the top level of the response, not under data,
                    // and returned as plain text.
                    result.Response = expressResponse.address_compact.ToString();
                    result.Status = true;
                },
              (NetworkManager.FailureResponse response) =>
              {
                  LogManager.GetCurrentClassLogger().Info("FailExpressReverse: " + response.Code + ":" + response.Message);
                  result.Message = response.Message;
              });

            }
            catch (Exception e)
            {
                // Any exception thrown while building parameters or raised out of MapRequest ends
                // here; only Message is set, so Status remains as it was.
                LogManager.GetCurrentClassLogger().Error(e, " CatchExpressReverse");
                result.Message = e.Message;
            }
            return result;
        }
    }
}
