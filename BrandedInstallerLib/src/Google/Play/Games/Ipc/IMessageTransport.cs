using System;
using System.Threading;
using System.Threading.Tasks;

namespace Google.Play.Games.Ipc {
/// <summary>
/// Abstraction for a connection (traditionally via Pipes or Sockets) which can read and write raw
/// data. Also includes the lifecycle of a connection.
/// </summary>
public interface IMessageTransport : IDisposable {
  bool Connected { get; }

  event EventHandler<ConnectionStatusChangedEventArgs> ConnectionStatusChanged;

  /// <summary> Reads into byte[] and returns the number of bytes read. </summary>
  Task<int> ReadAsync(byte[] buffer, int offset, int length, CancellationToken token);

  /// <summary>
  /// Callers write the prefix and the body as separate calls, so writes must keep their order.
  /// </summary>
  Task WriteAsync(byte[] buffer, CancellationToken token);

  /// <summary>
  /// Opens connection with timeout. Zero timeout means wait forever.
  /// </summary>
  Task OpenAsync(TimeSpan timeout = default(TimeSpan));
}
}
