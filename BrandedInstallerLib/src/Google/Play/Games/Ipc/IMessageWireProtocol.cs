using System.Threading;
using System.Threading.Tasks;

namespace Google.Play.Games.Ipc {
/// <summary> Interface to messages over the underlying message transport. </summary>
public interface IMessageWireProtocol<T> {
  /// <summary>Read a message from the underlying transport.</summary>
  Task<T> ReadAsync(IMessageTransport transport, CancellationToken token);

  /// <summary> Write a message to the underlying transport. </summary>
  Task WriteAsync(IMessageTransport transport, T message, CancellationToken token);
}
}
