/*
 * Maps each request and response message kind onto its own field of an InstallerDatagram, so
 * generic IPC code can read or write one payload without knowing the datagram's layout. Each
 * request accessor also reports a fixed integer Type, and the three request accessors use
 * different values. The single response accessor has no Type, and the IPC methods use it for every
 * reply. Get reads the matching field, and Set assigns the given message to that field on the
 * datagram passed in.
 */
using Google.Play.Games.BrandedInstaller.Lib.Protos;
using Google.Play.Games.Ipc;

namespace Google.Play.Games.BrandedInstaller.Lib.Ipc;

public static class IpcAccessors
{
  public sealed class InstallRequestAccessor : IRequestAccessor<InstallRequest, InstallerDatagram>
  {
    public int Type => 4;

    public InstallRequest Get(InstallerDatagram datagram) => datagram.InstallRequest;

    public void Set(InstallerDatagram datagram, InstallRequest request) => datagram.InstallRequest = request;
  }

  public sealed class CancelInstallationRequestAccessor :
    IRequestAccessor<CancelInstallationRequest, InstallerDatagram>
  {
    public int Type => 5;

    public CancelInstallationRequest? Get(InstallerDatagram datagram) => datagram.CancelInstallationRequest;

    public void Set(InstallerDatagram datagram, CancelInstallationRequest request) =>
      datagram.CancelInstallationRequest = request;
  }

  public sealed class InstallStatusChangedRequestAccessor :
    IRequestAccessor<InstallStatusChangedRequest, InstallerDatagram>
  {
    public int Type => 6;

    public InstallStatusChangedRequest? Get(InstallerDatagram datagram) => datagram.InstallStatusChangedRequest;

    public void Set(InstallerDatagram datagram, InstallStatusChangedRequest value) =>
      datagram.InstallStatusChangedRequest = value;
  }

  public sealed class EmptyResponseAccessor : IResponseAccessor<EmptyResponse, InstallerDatagram>
  {
    public EmptyResponse? Get(InstallerDatagram datagram) => datagram.EmptyResponse;

    public void Set(InstallerDatagram datagram, EmptyResponse response) => datagram.EmptyResponse = response;
  }
}
