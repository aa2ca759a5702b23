using System.IO.Pipes;

namespace Google.Play.Games.Ipc {
/// <summary>
/// Interface of classes that implement the business logic for an incoming IPC server. We use a
/// separate startup layer for this to clearly isolate the incoming messages attributable to
/// establishing the IPC dispatcher itself.
/// </summary>
/// <typeparam name="TDatagram">The overall datagram being used to transport messages.</typeparam>
public interface IIpcDispatcherService<TDatagram>
    where TDatagram : IDatagram, Google.Protobuf.IMessage<TDatagram>, new() {
  /// <summary>
  /// Once we know the client has connected, this method is called to setup the IPC pipes and start
  /// handling messages.
  /// </summary>
  IIpcDispatcher<TDatagram> GetIpcDispatcher(PipeStream inStream, PipeStream outStream);
}
}
