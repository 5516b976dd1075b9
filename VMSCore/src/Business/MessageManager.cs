/*
 * Wraps two message API calls, fetching one page of a vendor's messages and marking a message as
 * read, in Result objects. Each method builds a string parameter dictionary, passes it to
 * NetworkManager.Request with a success callback and a failure callback that both write to the
 * same local result, and then returns that result. The returned value holds only what the
 * callbacks have set by the time Request returns.
 */
using System;
using System.Collections.Generic;
using NLog;
using VMSCore.Helper;
using VMSCore.ViewModel;
using NetworkManager = VMSCore.Business.NetworkManager;

namespace VMSCore.Business
{
    public class MessageManager
    {
        public static Result<MessageList> GetAllMessages(int vendorId, int pageNumber)
        {
            var result = new Result<MessageList>();
            try{
                Dictionary<string, string> @params = new Dictionary<string, string>()
                {
                    {"vendorId", vendorId.ToString()},
                    {"page", pageNumber.ToString()}
                };
                
                NetworkManager.Request(Enumerations.Api.GetMessages, @params, response => {
                    // The response data is turned into text and parsed, and only its nested "data"
                    // member is deserialized, so a body such as {"data": {...}} yields that inner
                    // object as the MessageList.
                    dynamic data = Newtonsoft.Json.Linq.JObject.Parse(response.Data.ToString());
                    var json = Newtonsoft.Json.JsonConvert.DeserializeObject<MessageList>(data.data.ToString());
                    result.Status = true;
                    result.Response = json;                    
                }, response => {
                    // The failure path copies the code and message but leaves Status as it was.
                    LogManager.GetCurrentClassLogger().Info("FailGetAllMessages: "+response.Code+":"+response.Message);
                    result.Message = response.Message;
                    result.Code = response.Code;
                },null, BaseInfo.BackGroundTimeout);
            }
            catch (Exception e)
            {
                // An exception that reaches here sets only Message; Code and Status are left
                // unchanged.
                LogManager.GetCurrentClassLogger().Error(e, " CatchGetAllMessages");
                result.Message = e.Message;
            }
            return result;
        }
        
        public static Result<bool> MessageRead(int messageId)
        {
            var result = new Result<bool>();
            try{
                Dictionary<string, string> @params = new Dictionary<string, string>()
                {
                    {"messageId", messageId.ToString()}
                };
                
                // The success callback ignores the response body and records true as the answer.
                // This call uses CommonTimeout where the message list uses BackGroundTimeout.
                NetworkManager.Request(Enumerations.Api.ReadMessage, @params, response => {
                    result.Status = true;
                    result.Response = true;
                }, response => {
                    LogManager.GetCurrentClassLogger().Info("FailMessageRead: " + response.Code + ":" + response.Message);
                    result.Message = response.Message;
                    result.Code = response.Code;
                },null, BaseInfo.CommonTimeout);
            }
            catch (Exception e)
            {
                LogManager.GetCurrentClassLogger().Error(e, " CatchMessageRead");
                result.Message = e.Message;
            }
            return result;
        }
    }
}
