/*
 * Listens on RabbitMQ queues for the current user as one shared consumer, decrypts each message
 * and raises events for the rest of the POS. Init opens a connection and channel through Connect,
 * then Receiver fetches the user's queue names and registers this instance as consumer on each
 * queue. Every delivery goes through HandleBasicDeliver, which base64-decodes and AES-decrypts the
 * body, reads its JSON by source exchange, and raises the session-closed, table-change or
 * ware-status event. The message is acknowledged afterwards whether or not handling succeeded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using RabbitMQ.Client;
using IConnection = RabbitMQ.Client.IConnection;
using Zennenex.POS.SettingController.Business.Services;
using Zennenex.RabbitMQ.Common.Consumer;
using Zennenex.RabbitMQ.Common.Constants;
using Zennenex.RabbitMQ.Receiver;
using Zennenex.RabbitMQ.Receiver.Connections;
using Zennenex.RabbitMQ.Sender.DTO;
using Zennenex.Utility.LogManager;

namespace Zennenex.POS.BusinessLogic.RabbitMQListener
{
    public sealed class ConsoleMessageReceiver : DefaultBasicConsumer
    {
        /// <summary>
        /// Created lazily on first access to Instance; the private constructor leaves Instance as
        /// the only way to get an object.
        /// </summary>
        private static ConsoleMessageReceiver _instance;
        private IModel _channel;
        private IConnection _connection;
        /// <summary>
        /// Replaced with a new Configuration each time queue names are fetched.
        /// </summary>
        private static Configuration _receiverConfiguration;
        public delegate void SessionClosedEventHandler();
        private ConsoleMessageReceiver()
        {

        }
        public static ConsoleMessageReceiver Instance
        {
            get
            {
                return _instance ?? (_instance = new ConsoleMessageReceiver());
            }
        }
        public event EventHandler ChangeTableEventHandler;
        public event SessionClosedEventHandler SessionClosedEvent;
        public event EventHandler ChangeWareStatusEventHandler;
        /// <summary>
        /// Events are raised with a null sender, so handlers must take their data from the event
        /// args cast from EventArgs.
        /// </summary>
        private void OnChangeTableEventHandler(FactureOutputRabbitMqEventArg arg)
        {
            ChangeTableEventHandler?.Invoke(null, arg);
        }
        private void OnChangeWareStatusEventHandler(WareDtoArg arg)
        {
            ChangeWareStatusEventHandler?.Invoke(null, arg);
        }
        private void OnSessionClosedEvent()
        {
            SessionClosedEvent?.Invoke();
        }
        /// <summary>
        /// Connect must run first because Receiver uses the channel it creates; calling Receiver
        /// alone fails on a null _channel.
        /// </summary>
        public void Init()
        {
            Connect();
            Receiver();
        }
        public void Connect()
        {
            // Host and credentials come from ZennenexConnection; other factory settings stay at
            // client defaults.
            var zennenexConnection = new ZennenexConnection();
            var factory = new ConnectionFactory()
            {
                HostName = zennenexConnection.HostName,
                UserName = zennenexConnection.UserName,
                Password = zennenexConnection.Password
            };

            _connection = factory.CreateConnection();
            _channel = _connection.CreateModel();
        }
        public void Receiver()
        {
            // Prefetch count 1 with no size limit: each consumer on this channel holds at most one
            // unacknowledged message, so the acknowledgement in HandleBasicDeliver paces delivery.
            _channel.BasicQos(0, 1, false);
            var queues = GetQueueNames();
            // autoAck is false, so acknowledgement is manual; this same instance consumes every
            // queue, so all deliveries share one handler.
            foreach (var queueName in queues)
                _channel.BasicConsume(queueName.Name, false, this);
        }
        public List<QueueName> GetQueueNames()
        {
            // CurrentSettings.CurrentUser must be set before Init; its UserId selects the queues.
            return RabbitMqInitializer(CurrentSettings.CurrentUser.UserId);
        }

        private List<QueueName> RabbitMqInitializer(int userId)
        {
            // Queue names are read from the new configuration's RabbitConsumer after Disconnect is
            // called on it.
            _receiverConfiguration = new Configuration(new ZennenexConnection(), userId);
            _receiverConfiguration.Disconnect();
            return _receiverConfiguration.RabbitConsumer.QueueNames;
        }

        public override void HandleBasicDeliver(string consumerTag, ulong deliveryTag, bool redelivered, string exchange, string routingKey, IBasicProperties properties, ReadOnlyMemory<byte> body)
        {
            try
            {
                // The body must be base64 text in UTF-8; a malformed body throws FormatException,
                // which is logged below.
                var final = Convert.FromBase64String(Encoding.UTF8.GetString(body.ToArray()));
                using (var msDecrypt = new MemoryStream(final, false))
                {
                    using (var originalBuffer = new MemoryStream())
                    {
                        using (var aesAlg = new AesManaged
                        {
                            Key = EncryptionKeyBytes
                        })
                        {
                            var iv = new byte[16];
                            // Decoded bytes are the 16-byte IV followed by ciphertext; for
                            // example, 48 decoded bytes give a 16-byte IV and 32 bytes (two AES
                            // blocks) of ciphertext, while fewer than 16 bytes throw.
                            var result = msDecrypt.Read(iv, 0, 16);
                            Encoding.UTF8.GetString(iv);
                            if (result < 16)
                            {
                                throw new CryptographicException("IV is missing or invalid.");
                            }
                            // AesManaged defaults to CBC with PKCS7 padding; the CryptoStream
                            // reads from just after the IV, and a wrong key or bad padding throws
                            // CryptographicException.
                            var decryptor = aesAlg.CreateDecryptor(EncryptionKeyBytes, iv);
                            using (var stream = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                            {
                                stream.CopyTo(originalBuffer);
                            }
                            var response = Encoding.UTF8.GetString(originalBuffer.ToArray());
                            // The decrypted UTF-8 JSON is interpreted according to the exchange,
                            // checked against each constant in turn.
                            if (exchange == ExchangeConstants.SessionCloseExchangeName)
                            {
                                var sessionClosedDto = JsonConvert.DeserializeObject<SessionClosedDto>(response);
                                if (sessionClosedDto.Closed)
                                {
                                    var sesionToken = sessionClosedDto.Token;
                                    // Null-conditional access yields null when there is no current
                                    // user or session.
                                    var userToken = CurrentSettings.CurrentUser?.Session?.Token;
                                    if (sesionToken == userToken)
                                    {
                                        OnSessionClosedEvent();
                                    }
                                }
                            }
                            if (exchange == ExchangeConstants.TablesStatusFanoutExchangeName)
                            {
                                var factureOutputDto = JsonConvert.DeserializeObject<FactureOutputDto>(response);
                                // A null result or an Id of 0 or less raises no event.
                                if (factureOutputDto != null && factureOutputDto.Id > 0)
                                    OnChangeTableEventHandler(new FactureOutputRabbitMqEventArg { FactureOutputDto = factureOutputDto });
                            }
                            if (exchange == ExchangeConstants.ChangeTableOfFactureFanoutExchangeName)
                            {
                                var changeTableOfFactureDto = JsonConvert.DeserializeObject<ChangeTableOfFactureDto>(response);
                                if (changeTableOfFactureDto != null && changeTableOfFactureDto.LastFactureOutputId > 0)
                                {
                                    // Two events: first the previous facture with its last state,
                                    // then the current facture with its new state.
                                    OnChangeTableEventHandler(new FactureOutputRabbitMqEventArg { FactureOutputDto = new FactureOutputDto { Id = changeTableOfFactureDto.LastFactureOutputId, FactureOutputState = changeTableOfFactureDto.LastFactureOutputState } });
                                    OnChangeTableEventHandler(new FactureOutputRabbitMqEventArg { FactureOutputDto = new FactureOutputDto { Id = changeTableOfFactureDto.FactureOutputId, FactureOutputState = changeTableOfFactureDto.FactureOutputState } });
                                }
                            }
                            if (exchange == ExchangeConstants.MenuFanoutExchangeName)
                            {
                                var ware = JsonConvert.DeserializeObject<WareDto>(response);
                                if (ware != null)
                                    OnChangeWareStatusEventHandler(new WareDtoArg { WareDto = ware });
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged, not rethrown, so the consumer keeps receiving.
                Logger.SaveError(e, GetType(), MethodBase.GetCurrentMethod());
            }
            finally
            {
                // Runs even after an error, so a message that failed is removed instead of
                // redelivered.
                _channel.BasicAck(deliveryTag, false);
            }
        }
        /// <summary>
        /// Used both as aesAlg.Key and in CreateDecryptor; computed once when the type initializes.
        /// </summary>
        private static readonly byte[] EncryptionKeyBytes = Encoding.UTF8.GetBytes("YOUR-16-CHAR-KEY");
    }
}
