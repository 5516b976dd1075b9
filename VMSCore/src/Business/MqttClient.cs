/*
 * Keeps one MQTT connection open for a vendor and turns incoming JSON pushes into typed events.
 * The constructor works out the credentials, client id and topic names. Connect then builds a
 * library client, connects with a last-will message on the write topic, subscribes to the read
 * topics and announces itself. When the broker closes the link and Disconnect did not cause it,
 * OnCloseCallback raises NetworkConnected(false) and starts a one-second timer whose handler calls
 * Connect until it succeeds. Each received message is parsed, dispatched on its numeric type and
 * raised through the matching Push event; order, failed-order and biker payloads first pass
 * through the customer service.
 */
using System;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Timers;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NLog;
using uPLibrary.Networking.M2Mqtt;
using uPLibrary.Networking.M2Mqtt.Messages;
using VMSCore.Customer;
using VMSCore.Helper;
using VMSCore.ViewModel;

namespace VMSCore.Business
{
    public class MqttClient
    {
        private string _brokerIp;
        private int _brokerPort;
        public event Action<Order> PushNewOrder;
        public event Action<FailOrder> PushFailOrder;
        public event Action<Message> PushNewMessage;
        public event Action<Biker> PushBikerName;
        public event Action<AlertVendor> PushAlert;
        public event Action<TripStatus> PushTripStatus;
        public event Action<PaymentTripStatus> PushPaymentTripStatus;
        public event Action<ExpressDelayMessage> PushExpressDelayMessage;
        public event Action<DelayMessage> PushDelayMessage;
        /// <summary>
        /// Raised with false when a connect attempt fails or the link drops unexpectedly, and with
        /// true when a connection is made after such a loss.
        /// </summary>
        public event Action<bool> NetworkConnected;
        public event Action<int> PushPrintOrder;
        /// <summary>
        /// Starts as true, so the first failed Connect still raises NetworkConnected(false);
        /// Connect raises true only when this flag was false.
        /// </summary>
        public bool Connected = true;

        #region Constant

        private const string TxPrefix = "/vms/vendor/tx/";
        private const string RxPrefix = "/vms/vendor/rx/";
        /// <summary>
        /// Registered as the last will in Connect, so the broker publishes it on the write topic if
        /// the client vanishes without a clean disconnect; InitMessage is published on the same
        /// topic right after each connect.
        /// </summary>
        private const string WillMessage = "{ 'connected': false }";
        private const string InitMessage = "{ 'connected': true }";
        /// <summary>
        /// Keep-alive period in seconds passed to the library's Connect.
        /// </summary>
        private const int KeepAlive = 60;

        #endregion

        #region Var

        /// <summary>
        /// These fields are static and shared by every instance, so constructing a second
        /// MqttClient replaces the credentials, id and topics used by all of them.
        /// </summary>
        private static string _userName;
        private static string _password;
        private static string _clientId;
        private static string _readTopic;
        private static string _readTopicUDID;
        private static string _writeTopic;

        /// <summary>
        /// Set by Disconnect so that the close event that follows is consumed once and is not
        /// treated as a dropped link.
        /// </summary>
        private static bool _deliberatelyDisconnect;

        private static uPLibrary.Networking.M2Mqtt.MqttClient _client;
        private readonly Timer _timer;

        #endregion

        public MqttClient(string vendorId, string username, string mqttPassword, string brokerType, string brokerUrl, int brokerPort, string clientId, string merchant, string deviceId = "")
        {
            
            // Fires every 1000 ms once enabled; it stays disabled until a connect fails or the
            // connection closes unexpectedly.
            _timer = new Timer(1000) {Enabled = false};
            _timer.Elapsed += TimerOnElapsed;

            // A fresh GUID is used when no client id is given or the broker type contains "mqtt";
            // for example, type "rmq" with clientId "abc" keeps "abc", while type "mqtt" gets a
            // new random id on each construction.
            _clientId = string.IsNullOrWhiteSpace(clientId) || brokerType.Contains("mqtt") ? Guid.NewGuid().ToString() : clientId;
            _brokerIp = brokerUrl;
            _brokerPort = brokerPort;
            try
            {
                // For "rmq", vendor "42", merchant "m1" and device "d7", the read topics are
                // "/vms/vendor/rx/m1/42" and "/vms/vendor/rx/m1/42/d7" and the write topic is
                // "/vms/vendor/tx/m1/42"; other types omit the merchant segment, giving
                // "/vms/vendor/rx/42".
                if (brokerType == "rmq")
                {
                    _userName = "mqtt_user";
                    _password = "YOUR_MQTT_PASSWORD";
                    _readTopic = RxPrefix + merchant + "/" + vendorId;
                    _readTopicUDID = !string.IsNullOrWhiteSpace(deviceId) ? RxPrefix + merchant + "/" + vendorId + "/" + deviceId : "";
                    _writeTopic = TxPrefix + merchant + "/" + vendorId;
                }
                else
                {
                    _userName = username;
                    _password = mqttPassword;
                    _readTopic = RxPrefix + vendorId;
                    _readTopicUDID = !string.IsNullOrWhiteSpace(deviceId) ? RxPrefix + vendorId + "/" + deviceId : "";
                    _writeTopic = TxPrefix + vendorId;
                }
            }
            catch (Exception e)
            {
                LogManager.GetCurrentClassLogger().Error(e, " CatchMqttClient");
            }


        }


        /// <summary>
        /// Builds a new library client with the same handlers and subscriptions as Connect, but
        /// makes no Connect call of its own.
        /// </summary>
        internal void InitializeInstance()
        {
            try
            {
                var logger = LogManager.GetCurrentClassLogger();
                _client = new uPLibrary.Networking.M2Mqtt.MqttClient(_brokerIp, _brokerPort, false, null, null, MqttSslProtocols.None);
                _client.MqttMsgPublishReceived += MessageReceivedCallback;
                _client.ConnectionClosed += OnCloseCallback;

                _client.Subscribe(new[] { _readTopic }, new[] { MqttMsgBase.QOS_LEVEL_EXACTLY_ONCE });
                if (!string.IsNullOrWhiteSpace(_readTopicUDID))
                {
                    _client.Subscribe(new[] { _readTopicUDID }, new[] { MqttMsgBase.QOS_LEVEL_EXACTLY_ONCE });
                }
            }
            catch (Exception e)
            {
                LogManager.GetCurrentClassLogger().Error(e, " CatchInitializeInstance");
            }
        }

        public Boolean Connect()
        {
            try
            {
                var logger = LogManager.GetCurrentClassLogger();
                logger.Info("Try Connect!");
                _client = new uPLibrary.Networking.M2Mqtt.MqttClient(_brokerIp, _brokerPort, false, null, null, MqttSslProtocols.None);
                _client.MqttMsgPublishReceived += MessageReceivedCallback;
                _client.ConnectionClosed += OnCloseCallback;

                // Arguments in order: will retained, will QoS exactly-once, will enabled on the
                // write topic with WillMessage, a persistent session (cleanSession false), and the
                // keep-alive.
                _client.Connect(_clientId, _userName, _password, true, MqttMsgBase.QOS_LEVEL_EXACTLY_ONCE, true, _writeTopic, WillMessage, false, KeepAlive);

                _client.Subscribe(new[] {_readTopic}, new[] {MqttMsgBase.QOS_LEVEL_EXACTLY_ONCE});
                if (!string.IsNullOrWhiteSpace(_readTopicUDID))
                {
                    _client.Subscribe(new[] { _readTopicUDID }, new[] { MqttMsgBase.QOS_LEVEL_EXACTLY_ONCE });
                }

                // QoS 1, not retained, so a subscriber joining later sees only the retained will
                // and not this message.
                _client.Publish(_writeTopic, Encoding.UTF8.GetBytes(InitMessage), MqttMsgBase.QOS_LEVEL_AT_LEAST_ONCE, false);
                
                logger.Info(" Broker: " + _brokerIp + ":" + _brokerPort + " Topic:" + _readTopic + " Connected!");
                // Raises the event only on a change from disconnected to connected, so repeated
                // successful calls do not re-notify.
                if (!Connected) NetworkConnected?.Invoke(true);
                Connected = true;
            }
            catch (Exception e)
            {
                // Any failure while building, connecting, subscribing or publishing ends here; the
                // event fires only on a change from connected, and the timer is started so
                // TimerOnElapsed retries.
                LogManager.GetCurrentClassLogger().Error(e, " CatchConnect");
                if (Connected)
                {
                    Connected = false;
                    NetworkConnected?.Invoke(false);
                }

                _timer.Enabled = true;
            }
            // If the library constructor threw, _client still holds the previous instance or null;
            // null yields false.
            return _client?.IsConnected ?? false;
        }

        public void Disconnect()
        {
            try
            {
                LogManager.GetCurrentClassLogger().Info("Try Disonnect!");
                // When no client has been created yet, the property access throws, and the catch
                // below logs it.
                if (_client.IsConnected)
                {
                    _client.Unsubscribe(new[] { _readTopic });
                    
                    if (!string.IsNullOrWhiteSpace(_readTopicUDID))
                    {
                        _client.Unsubscribe(new[] { _readTopicUDID });
                    }
                    _client.Disconnect();
                    _deliberatelyDisconnect = true;
                }
            }
            catch (Exception e)
            {
                LogManager.GetCurrentClassLogger().Error(e, " CatchDisconnect");
            }
        }

        private delegate void ConnectionCloseCallback();

        private void OnCloseCallback(object sender, EventArgs eventArgs)
        {

            // The flag is reset here so that a later close that Disconnect did not cause starts
            // reconnection again.
            if (_deliberatelyDisconnect)
            {
                _deliberatelyDisconnect = false;

            }
            else
            {
                LogManager.GetCurrentClassLogger().Info("Connection Closed!");
                _timer.Enabled = true;
                Connected = false;
                NetworkConnected?.Invoke(false);
            }
            
        }
        
        private void TimerOnElapsed(object sender, ElapsedEventArgs elapsedEventArgs)
        {
            var logger = LogManager.GetCurrentClassLogger();
            // The timer is switched off before Connect, which can block, so it does not fire again
            // during the attempt; on failure Connect's catch has already re-enabled it, and the
            // assignment below does the same.
            _timer.Enabled = false;
            if (!Connect())
            {
                Connected = false;
                _timer.Enabled = true;
            }
            else
            {
                _timer.Enabled = false;
                Connected = true;
                NetworkConnected?.Invoke(true);
            }
        }

        private void MessageReceivedCallback(object sender, MqttMsgPublishEventArgs e)
        {
            try
            {
                lock (e)
                {
                    var logger = LogManager.GetCurrentClassLogger();
                    // The payload must be a JSON object with an integer-valued "type" and a "data"
                    // member; anything else throws and is logged below.
                    dynamic data = JObject.Parse(Encoding.UTF8.GetString(e.Message));
                    int type = int.Parse(data.type.ToString());
                    // A type that matches no case raises no event, and the message is dropped.
                    switch (type)
                    {
                        case (int) Enumerations.PushType.OrderPush:

                            dynamic order = JsonConvert.DeserializeObject<Order>(data.data.ToString());
                            // Order, FailOrder and Biker payloads are replaced by the customer
                            // service's result before the event is raised; the other types are
                            // raised exactly as deserialized.
                            order = BaseInfo.CustomerService.GetOrder(order);
                            PushNewOrder?.Invoke(order);

                            break;
                        case (int) Enumerations.PushType.FailOrderPush:
                            dynamic failOrder = JsonConvert.DeserializeObject<FailOrder>(data.data.ToString());
                            logger.Info("FailedPush: " + data.data.ToString());
                            failOrder = BaseInfo.CustomerService.GetFailOrder(failOrder);
                            PushFailOrder?.Invoke(failOrder);
                            break;
                        case (int) Enumerations.PushType.BikerNamePush:
                            dynamic biker = JsonConvert.DeserializeObject<Biker>(data.data.ToString());
                            biker = BaseInfo.CustomerService.GetBiker(biker);
                            PushBikerName?.Invoke(biker);
                            break;

                        case (int) Enumerations.PushType.MessagePush:
                            dynamic notification = JsonConvert.DeserializeObject<Message>(data.data.ToString());
                            PushNewMessage?.Invoke(notification);
                            break;
                        case (int) Enumerations.PushType.AlertVendorClose:
                            dynamic alert = JsonConvert.DeserializeObject<AlertVendor>(data.data.ToString());
                            PushAlert?.Invoke(alert);
                            break;
                        case (int) Enumerations.PushType.TripStatusPush:
                            dynamic tripStatus = JsonConvert.DeserializeObject<TripStatus>(data.data.ToString());
                            PushTripStatus?.Invoke(tripStatus);
                            break;
                        case (int) Enumerations.PushType.PaymentStatus:
                            dynamic paymentTripStatus = JsonConvert.DeserializeObject<PaymentTripStatus>(data.data.ToString());
                            PushPaymentTripStatus?.Invoke(paymentTripStatus);
                            break;
                        case (int) Enumerations.PushType.ExpressDelayMessage:
                            dynamic expressDelayMessage = JsonConvert.DeserializeObject<ExpressDelayMessage>(data.data.ToString());
                            PushExpressDelayMessage?.Invoke(expressDelayMessage);
                            break;
                        case (int) Enumerations.PushType.PrintMessage:
                            // Print requests carry only data.orderId, which is passed on as an int
                            // rather than as a whole object.
                            dynamic orderId = JsonConvert.DeserializeObject<int>(data.data.orderId.ToString());
                            PushPrintOrder?.Invoke(orderId);
                            break;
                        case (int) Enumerations.PushType.Delay:
                            dynamic delayMessage2 = JsonConvert.DeserializeObject<DelayMessage>(data.data.ToString());
                            PushDelayMessage?.Invoke(delayMessage2);
                            break;
                    }
                }
                
            }
            catch (Exception exception)
            {
                // Parse, dispatch and handler exceptions all end here, so a bad message or a
                // throwing subscriber is logged and the library's receive callback does not see
                // the exception.
                LogManager.GetCurrentClassLogger().Fatal(exception, " CatchMessageReceivedCallback");
            }
        }
    }
}
