using System;

namespace Google.Play.Games.Ipc {
/// <summary>
/// Event arguments that describe changes to the status of a connection.
/// </summary>
public sealed class ConnectionStatusChangedEventArgs : EventArgs {
  /// <summary>
  /// The status is fixed at construction, so one handler cannot change what later handlers see.
  /// </summary>
  public ConnectionStatusChangedEventArgs(bool connected) {
    Connected = connected;
  }

  /// <summary>
  /// Whether the connection is now established or now closed.
  /// </summary>
  public bool Connected { get; }
}
}
