/*
 * Defines the client side of a gRPC service whose full name is held in one string, pairing each
 * request and response message type with a marshaller and each remote operation with a method
 * descriptor. A marshaller writes a message to protobuf bytes and parses incoming bytes with that
 * message type's own parser. A method descriptor combines the service name, the operation name, a
 * call shape and two marshallers. The nested client exposes one set of overloads per operation:
 * the convenience overload packs headers, deadline and cancellation token into CallOptions and
 * forwards to the options overload, which hands the descriptor and request to the client's
 * CallInvoker. Four operations stream responses from the server, and three are single-request,
 * single-response calls offered in blocking and async forms.
 */
#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace EvviVan.Protos {
  /// <summary>
  /// All members are static readonly fields set once when the type initializes, so every client
  /// instance shares the same marshallers and descriptors.
  /// </summary>
  public static class ZennenexStore
  {
    /// <summary>
    /// Joined with each operation name to form the call path the server routes on, so it must match
    /// the name the server registers; a mismatch makes every call fail with an Unimplemented
    /// status.
    /// </summary>
    static readonly string __ServiceName = "zennenexStore.ZennenexStore";

    /// <summary>
    /// The serializer writes the whole message to a new byte array, and the deserializer is the
    /// message type's static parser. Each marshaller below follows this pattern for one message
    /// type and is used by exactly one method descriptor.
    /// </summary>
    static readonly grpc::Marshaller<global::EvviVan.Protos.userConnectRequest> __Marshaller_zennenexStore_userConnectRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), userConnectRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::EvviVan.Protos.userConnectResponse> __Marshaller_zennenexStore_userConnectResponse = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), userConnectResponse.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::EvviVan.Protos.newOrderRequest> __Marshaller_zennenexStore_newOrderRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), newOrderRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::EvviVan.Protos.newOrderResponse> __Marshaller_zennenexStore_newOrderResponse = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), newOrderResponse.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::EvviVan.Protos.orderStatusRequest> __Marshaller_zennenexStore_orderStatusRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), orderStatusRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::EvviVan.Protos.orderStatusResponse> __Marshaller_zennenexStore_orderStatusResponse = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), orderStatusResponse.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::EvviVan.Protos.productStatusRequest> __Marshaller_zennenexStore_productStatusRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), productStatusRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::EvviVan.Protos.productStatusResponse> __Marshaller_zennenexStore_productStatusResponse = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), productStatusResponse.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::EvviVan.Protos.storeStatusRequest> __Marshaller_zennenexStore_storeStatusRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), storeStatusRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::EvviVan.Protos.storeStatusResponse> __Marshaller_zennenexStore_storeStatusResponse = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), storeStatusResponse.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::EvviVan.Protos.connectionStatusRequest> __Marshaller_zennenexStore_connectionStatusRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), connectionStatusRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::EvviVan.Protos.connectionStatusResponse> __Marshaller_zennenexStore_connectionStatusResponse = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), connectionStatusResponse.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::EvviVan.Protos.storeMenuRequest> __Marshaller_zennenexStore_storeMenuRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), storeMenuRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::EvviVan.Protos.storeMenuResponse> __Marshaller_zennenexStore_storeMenuResponse = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), storeMenuResponse.Parser.ParseFrom);

    /// <summary>
    /// ServerStreaming: the client sends one userConnectRequest and may read any number of
    /// userConnectResponse messages until the server ends the stream. The operation name string is
    /// the second half of the call path, so it must stay identical on client and server.
    /// </summary>
    static readonly grpc::Method<global::EvviVan.Protos.userConnectRequest, global::EvviVan.Protos.userConnectResponse> __Method_Connect = new grpc::Method<global::EvviVan.Protos.userConnectRequest, global::EvviVan.Protos.userConnectResponse>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "Connect",
        __Marshaller_zennenexStore_userConnectRequest,
        __Marshaller_zennenexStore_userConnectResponse);

    /// <summary>
    /// Same streaming shape as Connect: one newOrderRequest in, a stream of newOrderResponse
    /// messages out.
    /// </summary>
    static readonly grpc::Method<global::EvviVan.Protos.newOrderRequest, global::EvviVan.Protos.newOrderResponse> __Method_GetNewOrders = new grpc::Method<global::EvviVan.Protos.newOrderRequest, global::EvviVan.Protos.newOrderResponse>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "GetNewOrders",
        __Marshaller_zennenexStore_newOrderRequest,
        __Marshaller_zennenexStore_newOrderResponse);

    /// <summary>
    /// Unary: exactly one request and one response, which is why the client offers both a blocking
    /// and an awaitable form for it.
    /// </summary>
    static readonly grpc::Method<global::EvviVan.Protos.orderStatusRequest, global::EvviVan.Protos.orderStatusResponse> __Method_ChangeOrderStatus = new grpc::Method<global::EvviVan.Protos.orderStatusRequest, global::EvviVan.Protos.orderStatusResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ChangeOrderStatus",
        __Marshaller_zennenexStore_orderStatusRequest,
        __Marshaller_zennenexStore_orderStatusResponse);

    /// <summary>
    /// Unary like ChangeOrderStatus, carrying productStatusRequest and productStatusResponse.
    /// </summary>
    static readonly grpc::Method<global::EvviVan.Protos.productStatusRequest, global::EvviVan.Protos.productStatusResponse> __Method_ChangeProductStatus = new grpc::Method<global::EvviVan.Protos.productStatusRequest, global::EvviVan.Protos.productStatusResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ChangeProductStatus",
        __Marshaller_zennenexStore_productStatusRequest,
        __Marshaller_zennenexStore_productStatusResponse);

    /// <summary>
    /// Unary like ChangeOrderStatus, carrying storeStatusRequest and storeStatusResponse.
    /// </summary>
    static readonly grpc::Method<global::EvviVan.Protos.storeStatusRequest, global::EvviVan.Protos.storeStatusResponse> __Method_ChangeStoreStatus = new grpc::Method<global::EvviVan.Protos.storeStatusRequest, global::EvviVan.Protos.storeStatusResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ChangeStoreStatus",
        __Marshaller_zennenexStore_storeStatusRequest,
        __Marshaller_zennenexStore_storeStatusResponse);

    /// <summary>
    /// Streaming: one connectionStatusRequest in, connectionStatusResponse messages out until the
    /// server completes.
    /// </summary>
    static readonly grpc::Method<global::EvviVan.Protos.connectionStatusRequest, global::EvviVan.Protos.connectionStatusResponse> __Method_GetConnectionStatus = new grpc::Method<global::EvviVan.Protos.connectionStatusRequest, global::EvviVan.Protos.connectionStatusResponse>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "GetConnectionStatus",
        __Marshaller_zennenexStore_connectionStatusRequest,
        __Marshaller_zennenexStore_connectionStatusResponse);

    /// <summary>
    /// Streaming: one storeMenuRequest in, storeMenuResponse messages out until the server
    /// completes.
    /// </summary>
    static readonly grpc::Method<global::EvviVan.Protos.storeMenuRequest, global::EvviVan.Protos.storeMenuResponse> __Method_UpdateStoreMenu = new grpc::Method<global::EvviVan.Protos.storeMenuRequest, global::EvviVan.Protos.storeMenuResponse>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "UpdateStoreMenu",
        __Marshaller_zennenexStore_storeMenuRequest,
        __Marshaller_zennenexStore_storeMenuResponse);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Index 0 relies on this service being the first one declared in the reflection descriptor;
      // if another service were declared before it, this would return that service's descriptor.
      get { return global::EvviVan.Protos.ZennenexStoreReflection.Descriptor.Services[0]; }
    }

    /// <summary>Client for ZennenexStore</summary>
    public class ZennenexStoreClient : grpc::ClientBase<ZennenexStoreClient>
    {
      /// <summary>Creates a new client for ZennenexStore</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      public ZennenexStoreClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for ZennenexStore that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      public ZennenexStoreClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      protected ZennenexStoreClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      protected ZennenexStoreClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// Starts the call without waiting for any response. The returned call object's
      /// ResponseStream yields messages as they arrive, and disposing the call before the stream
      /// finishes cancels it. A null deadline means no deadline, and the default token never
      /// cancels.
      /// </summary>
      public virtual grpc::AsyncServerStreamingCall<global::EvviVan.Protos.userConnectResponse> Connect(global::EvviVan.Protos.userConnectRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Every convenience overload in this class builds its options the same way, so per-call
        // settings only need handling in the options overload.
        return Connect(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncServerStreamingCall<global::EvviVan.Protos.userConnectResponse> Connect(global::EvviVan.Protos.userConnectRequest request, grpc::CallOptions options)
      {
        // The null host argument makes the call use the channel's own target; headers, deadline
        // and token travel inside options.
        return CallInvoker.AsyncServerStreamingCall(__Method_Connect, null, options, request);
      }
      /// <summary>
      /// Same shape as Connect; the caller reads orders from ResponseStream until the server ends
      /// the stream.
      /// </summary>
      public virtual grpc::AsyncServerStreamingCall<global::EvviVan.Protos.newOrderResponse> GetNewOrders(global::EvviVan.Protos.newOrderRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetNewOrders(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncServerStreamingCall<global::EvviVan.Protos.newOrderResponse> GetNewOrders(global::EvviVan.Protos.newOrderRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncServerStreamingCall(__Method_GetNewOrders, null, options, request);
      }
      /// <summary>
      /// Blocks the calling thread until the response arrives; a non-OK status from the server
      /// surfaces as an RpcException, not as a null result.
      /// </summary>
      public virtual global::EvviVan.Protos.orderStatusResponse ChangeOrderStatus(global::EvviVan.Protos.orderStatusRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ChangeOrderStatus(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The blocking overloads here all reach the server through BlockingUnaryCall, while their
      /// Async twins use AsyncUnaryCall with the same descriptor.
      /// </summary>
      public virtual global::EvviVan.Protos.orderStatusResponse ChangeOrderStatus(global::EvviVan.Protos.orderStatusRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_ChangeOrderStatus, null, options, request);
      }
      /// <summary>
      /// Returns at once; awaiting the returned call yields the single response or throws
      /// RpcException on a failed status.
      /// </summary>
      public virtual grpc::AsyncUnaryCall<global::EvviVan.Protos.orderStatusResponse> ChangeOrderStatusAsync(global::EvviVan.Protos.orderStatusRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ChangeOrderStatusAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Uses the same descriptor as the blocking ChangeOrderStatus, so both forms hit the same
      /// server operation.
      /// </summary>
      public virtual grpc::AsyncUnaryCall<global::EvviVan.Protos.orderStatusResponse> ChangeOrderStatusAsync(global::EvviVan.Protos.orderStatusRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_ChangeOrderStatus, null, options, request);
      }
      /// <summary>
      /// Blocking form; see ChangeOrderStatus for how failures surface.
      /// </summary>
      public virtual global::EvviVan.Protos.productStatusResponse ChangeProductStatus(global::EvviVan.Protos.productStatusRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ChangeProductStatus(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::EvviVan.Protos.productStatusResponse ChangeProductStatus(global::EvviVan.Protos.productStatusRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_ChangeProductStatus, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::EvviVan.Protos.productStatusResponse> ChangeProductStatusAsync(global::EvviVan.Protos.productStatusRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ChangeProductStatusAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::EvviVan.Protos.productStatusResponse> ChangeProductStatusAsync(global::EvviVan.Protos.productStatusRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_ChangeProductStatus, null, options, request);
      }
      /// <summary>
      /// Blocking form; see ChangeOrderStatus for how failures surface.
      /// </summary>
      public virtual global::EvviVan.Protos.storeStatusResponse ChangeStoreStatus(global::EvviVan.Protos.storeStatusRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ChangeStoreStatus(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::EvviVan.Protos.storeStatusResponse ChangeStoreStatus(global::EvviVan.Protos.storeStatusRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_ChangeStoreStatus, null, options, request);
      }
      /// <summary>
      /// Awaitable form of ChangeStoreStatus with the same options handling.
      /// </summary>
      public virtual grpc::AsyncUnaryCall<global::EvviVan.Protos.storeStatusResponse> ChangeStoreStatusAsync(global::EvviVan.Protos.storeStatusRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ChangeStoreStatusAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::EvviVan.Protos.storeStatusResponse> ChangeStoreStatusAsync(global::EvviVan.Protos.storeStatusRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_ChangeStoreStatus, null, options, request);
      }
      /// <summary>
      /// Streaming call; the server decides when the stream ends, and the caller stops early by
      /// disposing the call or cancelling the token.
      /// </summary>
      public virtual grpc::AsyncServerStreamingCall<global::EvviVan.Protos.connectionStatusResponse> GetConnectionStatus(global::EvviVan.Protos.connectionStatusRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetConnectionStatus(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncServerStreamingCall<global::EvviVan.Protos.connectionStatusResponse> GetConnectionStatus(global::EvviVan.Protos.connectionStatusRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncServerStreamingCall(__Method_GetConnectionStatus, null, options, request);
      }
      /// <summary>
      /// Streaming call shaped like GetConnectionStatus, returning storeMenuResponse messages.
      /// </summary>
      public virtual grpc::AsyncServerStreamingCall<global::EvviVan.Protos.storeMenuResponse> UpdateStoreMenu(global::EvviVan.Protos.storeMenuRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return UpdateStoreMenu(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncServerStreamingCall<global::EvviVan.Protos.storeMenuResponse> UpdateStoreMenu(global::EvviVan.Protos.storeMenuRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncServerStreamingCall(__Method_UpdateStoreMenu, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      protected override ZennenexStoreClient NewInstance(ClientBaseConfiguration configuration)
      {
        // ClientBase calls this when it needs a copy with changed configuration, for example
        // through WithHost, so it must return this subclass rather than a base instance.
        return new ZennenexStoreClient(configuration);
      }
    }

  }
}
#endregion
