using System;

namespace Google.Play.Games.Ipc {
/// <summary>
/// An exception related to IPC.
/// </summary>
public class IpcException : Exception {
  /// <summary>
  /// Thrown by the wire protocol for a closed connection or an invalid frame length.
  /// </summary>
  public IpcException(string message) : base(message) {
  }
}
}
