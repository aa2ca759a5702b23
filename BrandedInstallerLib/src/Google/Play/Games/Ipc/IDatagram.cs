using Google.Protobuf;

namespace Google.Play.Games.Ipc {
/// <summary>
/// An abstract container for communication request and responses across processes.
/// </summary>
public interface IDatagram {
  /// <summary>
  /// The case describing the content of this datagram.
  /// </summary>
  int RequestBodyType { get; }

  /// <summary>
  /// The client-generated id for the request this datagram contains.
  /// </summary>
  string RequestId { get; set; }

  /// <summary>
  /// Whether this is a response to a request and is not indicative that there exist more responses
  /// to a request.
  /// </summary>
  bool TerminalResponse { get; set; }

  /// <summary>
  /// The id of the client-generated id for the request that this datagram is responsive to.
  /// </summary>
  string ResponseTo { get; set; }
}
}
