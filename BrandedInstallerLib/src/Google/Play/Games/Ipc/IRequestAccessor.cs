namespace Google.Play.Games.Ipc {
/// <summary>
/// Method accessor for request messages.
/// </summary>
public interface IRequestAccessor<TRequest, TDatagram> {
  int Type { get; }
  TRequest Get(TDatagram datagram);
  /// <summary>
  /// Writes the request body into an existing datagram, changing it in place.
  /// </summary>
  void Set(TDatagram datagram, TRequest value);
}
}
