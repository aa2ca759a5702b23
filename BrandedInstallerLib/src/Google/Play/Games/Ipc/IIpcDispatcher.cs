using System;

namespace Google.Play.Games.Ipc {
/// <summary>
/// Interface of objects that manage IPC communication per a specific set of request and response
/// types. The interface is intentionally not specialized for only certain types to keep its use
/// general.
/// </summary>
public interface IIpcDispatcher<TDatagram> : IDisposable
    where TDatagram : IDatagram, Google.Protobuf.IMessage<TDatagram>, new() {
  event EventHandler Invalidated;

  /// <summary>
  /// A request and its handler are matched through the same IIpcMethod. Its accessors read and
  /// write the body inside a TDatagram.
  /// </summary>
  void Request<TRequest, TResponse>(
      IIpcMethod<TRequest, TResponse, TDatagram> ipcMethod,
      TRequest request,
      Action<TResponse> callback);

  void RegisterRequestHandler<TRequest, TResponse>(
      IIpcMethod<TRequest, TResponse, TDatagram> ipcMethod,
      RequestHandler<TRequest, TResponse, TDatagram> requestHandler);

  void StartHandshake();
}
}
