/*
 * Wraps the store service in helpers that each open a fresh plaintext channel to the configured
 * host and port, make one call, and shut that channel down in a finally block even when the call
 * throws. Streaming helpers pass every received message to a matching event and, once the server
 * ends the stream without error, raise a completion event tagged with which stream finished. Unary
 * helpers return the server's response. An instance holds only the target and username, so no two
 * calls share a channel.
 */
using System;
using System.Threading.Tasks;
using Grpc.Core;
using Grpc.Core.Logging;
using Grpc.Core.Utils;
using EvviVan.Protos;

namespace RenleLio
{
    /// <summary>
    /// Each public call builds and disposes its own channel, so an instance needs no setup call
    /// before use and no cleanup afterwards.
    /// </summary>
    public class RenleLio
    {
        private readonly string _host;
        private readonly int _port;
        private readonly string _username;

        public RenleLio(string host, int port, string username)
        {
            // Process-wide switch that lets HttpClient-based HTTP/2 run over unencrypted
            // connections; it stays set for all code once any instance is built.
            AppContext.SetSwitch("System.Net.Http.SocketsHttpHandler.Http2UnencryptedSupport", true);

            _host = host;
            _port = port;
            _username = username;
        }
        /// <summary>
        /// Handlers receive each storeMenuResponse streamed by UpdateStoreMenu, despite the
        /// parameter's name.
        /// </summary>
        public delegate void UpdateStoreMenuDelegate(storeMenuResponse newOrder);
        public event UpdateStoreMenuDelegate UpdateStoreMenuEvent;
        public delegate void ConnectionStatusDelegate(connectionStatusResponse connectionStatus);
        public event ConnectionStatusDelegate ConnectionStatusEvent;
        public delegate void NewOrdersDelegate(newOrderResponse newOrder);
        public event NewOrdersDelegate NewOrderEvent;
        /// <summary>
        /// Raised only after a stream ends normally; if the stream or a handler throws, it is
        /// skipped and the exception propagates out of the awaited task.
        /// </summary>
        public delegate void ServerConnectionDoneDelegate(ConnectionType connection);
        public event ServerConnectionDoneDelegate ServerConnectionDoneEvent;
        public async Task GetConnectionStatus()
        {
            var channel = new Channel(_host, _port, ChannelCredentials.Insecure);
            var client = new ZennenexStore.ZennenexStoreClient(channel);
            try
            {
                var res = client.GetConnectionStatus(new connectionStatusRequest(){Username = _username});
                // Each handler runs on a thread-pool thread but is awaited before the next message
                // is read, so handlers for one stream run in arrival order and never overlap; a
                // slow handler delays reading.
                await res.ResponseStream.ForEachAsync(async x => {
                    await Task.Run(() => ConnectionStatusEvent?.Invoke(x));
                });
                ServerConnectionDoneEvent?.Invoke(ConnectionType.ConnectionStatus);
            }
            finally
            {
                await channel.ShutdownAsync();
            }
        }
        
        public async Task GetNewOrders()
        {
            var channel = new Channel(_host, _port, ChannelCredentials.Insecure);
            var client = new ZennenexStore.ZennenexStoreClient(channel);
            try
            {
                // Only the username identifies which orders the server streams; handling matches
                // GetConnectionStatus.
                var res = client.GetNewOrders(new newOrderRequest(){Username = _username});
                await res.ResponseStream.ForEachAsync(async x => {
                    await Task.Run(() => NewOrderEvent?.Invoke(x));
                });
                ServerConnectionDoneEvent?.Invoke(ConnectionType.NewOrder);
            }
            finally
            {
                await channel.ShutdownAsync();
            }
        }

        /// <summary>
        /// A product is marked unavailable by sending Status false with Count 0; the product id
        /// goes in ClientId.
        /// </summary>
        public async Task<productStatusResponse> DisableProduct(long wareId)
        {
            var channel = new Channel(_host, _port, ChannelCredentials.Insecure);
            var client = new ZennenexStore.ZennenexStoreClient(channel);
            try
            {
                return await client.ChangeProductStatusAsync(new productStatusRequest(){Count = 0, Status = false, ClientId = wareId});
            }
            finally
            {
                await channel.ShutdownAsync();
            }
        }
        
        /// <summary>
        /// Status true with the caller's count; the count is sent as given, with no range check.
        /// </summary>
        public async Task<productStatusResponse> EnableProduct(long wareId, int count)
        {
            var channel = new Channel(_host, _port, ChannelCredentials.Insecure);
            var client = new ZennenexStore.ZennenexStoreClient(channel);
            try
            {
                return await client.ChangeProductStatusAsync(new productStatusRequest(){Count = count, Status = true, ClientId = wareId});
            }
            finally
            {
                await channel.ShutdownAsync();
            }
        }
        
        /// <summary>
        /// The request carries only the status flag, so the change applies to whatever store the
        /// server links to this connection.
        /// </summary>
        public async Task<storeStatusResponse> DisableOnlineSell()
        {
            var channel = new Channel(_host, _port, ChannelCredentials.Insecure);
            var client = new ZennenexStore.ZennenexStoreClient(channel);
            try
            {
                return await client.ChangeStoreStatusAsync(new storeStatusRequest(){Status = false});
            }
            finally
            {
                await channel.ShutdownAsync();
            }
        }
        
        public async Task<storeStatusResponse> EnableOnlineSell()
        {
            var channel = new Channel(_host, _port, ChannelCredentials.Insecure);
            var client = new ZennenexStore.ZennenexStoreClient(channel);
            try
            {
                return await client.ChangeStoreStatusAsync(new storeStatusRequest(){Status = true});
            }
            finally
            {
                await channel.ShutdownAsync();
            }
        }
        public async Task UpdateStoreMenu()
        {
            var channel = new Channel(_host, _port, ChannelCredentials.Insecure);
            var client = new ZennenexStore.ZennenexStoreClient(channel);
            try
            {
                // Unlike the other streams, this request sends no username.
                var res = client.UpdateStoreMenu(new storeMenuRequest());
                await res.ResponseStream.ForEachAsync(async x =>
                {
                    await Task.Run(() => UpdateStoreMenuEvent?.Invoke(x));
                });
                ServerConnectionDoneEvent?.Invoke(ConnectionType.UpdateMenu);
            }
            finally
            {
                await channel.ShutdownAsync();
            }
        }

        /// <summary>
        /// Forwards the caller's request unchanged; building its fields is left to the caller.
        /// </summary>
        public async Task<orderStatusResponse> ChangeOrderStatus(orderStatusRequest request)
        {
            var channel = new Channel(_host, _port, ChannelCredentials.Insecure);
            var client = new ZennenexStore.ZennenexStoreClient(channel);
            try
            {
                return await client.ChangeOrderStatusAsync(request);
            }
            finally
            {
                await channel.ShutdownAsync();
            }
        }
    }
    /// <summary>
    /// Tells ServerConnectionDoneEvent subscribers which stream ended: ConnectionStatus from
    /// GetConnectionStatus, NewOrder from GetNewOrders, UpdateMenu from UpdateStoreMenu.
    /// </summary>
    public enum ConnectionType
    {
        ConnectionStatus,NewOrder,UpdateMenu
    }
}
