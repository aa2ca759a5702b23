using Google.Play.Games.Ipc;

namespace Google.Play.Games.BrandedInstaller.Lib.Protos
{
  /// <summary>
  /// Lets IpcHandler carry InstallerDatagram. RequestId and ResponseTo are the generated fields.
  /// </summary>
  public sealed partial class InstallerDatagram : IDatagram
  {
    /// <summary>
    /// The field number of the request carried, which is what the request accessors' Type names.
    /// </summary>
    public int RequestBodyType => (int)RequestBodyCase;

    /// <summary>
    /// The datagram has no field for this: every response of this protocol is a single message,
    /// so a datagram that carries a response body is the terminal response, on either pipe end.
    /// </summary>
    public bool TerminalResponse
    {
      get => ResponseBodyCase != ResponseBodyOneofCase.None;
      set { }
    }
  }
}
