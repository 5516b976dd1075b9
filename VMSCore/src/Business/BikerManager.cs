/*
 * Sends two kinds of feedback to remote APIs through NetworkManager: a biker rating for an order,
 * sent as key-value parameters, and a vendor's reaction to a message, sent as a JSON body. Both
 * methods build a new Result<bool>, fill it from a success or failure callback, and turn any
 * thrown exception into a logged error with the exception message on the result.
 */
using NLog;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using VMSCore.Helper;
using VMSCore.ViewModel;

namespace VMSCore.Business
{

    public class BikerManager
    {

        #region Public Methods
        public static Result<bool> RateBiker(int orderId, bool isSatisfy, int reasonCode = 0, string description = "")
        {
            Result<bool> result = new Result<bool>();
            try
            {
                Dictionary<string, string> param = new Dictionary<string, string>();
                param.Add("orderId", orderId.ToString());
                // Satisfied maps to "0" and unsatisfied to "1"; for example, isSatisfy false sends
                // satisfyStatusCode=1 along with a reasonCode.
                param.Add("satisfyStatusCode", isSatisfy ? "0" : "1");
                // A null description throws here, so the catch block returns a result that carries
                // the exception message.
                param.Add("description", description.ToString());
                // reasonCode is sent only with an unsatisfied rating, so its value is ignored when
                // isSatisfy is true.
                if (!isSatisfy)
                    param.Add("reasonCode", reasonCode.ToString());

                NetworkManager.Request(Enumerations.Api.RatingBiker, param , response =>
                {
                    // Status and Response are set only here; the failure callback leaves them at
                    // their defaults and copies the server's code and message instead.
                    result.Status = true;
                    result.Response = true;
                }, response =>
                {
                    LogManager.GetCurrentClassLogger().Info("FailRateBiker: " + response.Code + ":" + response.Message);
                    result.Message = response.Message;
                    result.Code = response.Code;
                });

                return result;

            }
            catch (Exception ex)
            {
                LogManager.GetCurrentClassLogger().Error(ex," CatchRateBiker");
                // Code is not set here, which tells an exception apart from a server failure that
                // filled Code.
                result.Message = ex.Message;
                return result;
            }
        }

        public static Result<bool> MessageReaction(int messageId, int userId, string vendorResponse, int reason = 0, string description = "")
        {
            Result<bool> result = new Result<bool>();
            try
            {
                ExpressDelayResponse param = new ExpressDelayResponse();
                param.Token = "YOUR_API_TOKEN";
                param.UserId = userId;
                // messageId is sent as a string while userId stays an int, following the property
                // types of ExpressDelayResponse.
                param.MessageId = messageId.ToString();
                param.Response = vendorResponse;
                param.Reason = reason;
                param.Description = description;

                var json = JsonConvert.SerializeObject(param);

                NetworkManager.RequestBody(Enumerations.Api.ExpressDelayResponse , json, response =>
                {
                    result.Status = true;
                    result.Response = true;
                }, response =>
                {
                    LogManager.GetCurrentClassLogger().Info("FailMessageReaction: " + response.Code + ":" + response.Message);
                    result.Message = response.Message;
                    result.Code = response.Code;
                });

                return result;
            }
            catch (Exception ex)
            {
                LogManager.GetCurrentClassLogger().Error(ex," CatchMessageReaction");
                result.Message = ex.Message;
                return result;
            }
        }

        #endregion Public Methods
    }
}
