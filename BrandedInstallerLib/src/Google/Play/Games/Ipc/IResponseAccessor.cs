namespace Google.Play.Games.Ipc {
/// <summary>
/// Method accessor for response messages.
/// </summary>
public interface IResponseAccessor<TResponse, TDatagram> {
  TResponse Get(TDatagram datagram);
  /// <summary>
  /// Responder calls Set on a new datagram just before sending it.
  /// </summary>
  void Set(TDatagram datagram, TResponse response);
}
}
