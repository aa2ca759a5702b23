namespace Google.Play.Games.Ipc {
/// <summary>
/// Method accessor for request and response messages.
/// </summary>
public interface IIpcMethod<TRequest, TResponse, TDatagram> {
  /// <summary>
  /// Pairs the request and response accessors so both sides share one descriptor.
  /// </summary>
  IRequestAccessor<TRequest, TDatagram> RequestAccessor { get; }
  IResponseAccessor<TResponse, TDatagram> ResponseAccessor { get; }
}
}
