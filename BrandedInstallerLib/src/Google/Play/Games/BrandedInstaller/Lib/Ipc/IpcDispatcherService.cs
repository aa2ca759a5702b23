/*
 * Builds an IPC dispatcher over a pair of pipe streams that parses incoming messages as
 * InstallerDatagram, passing false as the final flag.
 */
using System.IO.Pipes;

using Google.Play.Games.BrandedInstaller.Lib.Protos;
using Google.Play.Games.Ipc;

namespace Google.Play.Games.BrandedInstaller.Lib.Ipc;

public sealed class IpcDispatcherService : IIpcDispatcherService<InstallerDatagram>
{
  public IIpcDispatcher<InstallerDatagram> GetIpcDispatcher(PipeStream inStream, PipeStream outStream) =>
    new IpcHandler<InstallerDatagram>(inStream, outStream, InstallerDatagram.Parser, false);
}
