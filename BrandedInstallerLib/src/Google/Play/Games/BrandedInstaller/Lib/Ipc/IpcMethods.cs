/*
 * Builds IPC method descriptors by pairing a request accessor with an empty-response accessor, so
 * every method defined here replies with EmptyResponse. IpcMethods holds three ready instances,
 * for install, install-status change and cancellation requests.
 */
using Google.Play.Games.BrandedInstaller.Lib.Protos;
using Google.Play.Games.Ipc;

namespace Google.Play.Games.BrandedInstaller.Lib.Ipc;

public sealed record IpcMethod<TRequest>(
  IRequestAccessor<TRequest, InstallerDatagram> RequestAccessor)
  : IIpcMethod<TRequest, EmptyResponse, InstallerDatagram>
{
  /// <summary>
  /// Each record instance creates its own accessor; the accessor holds no state.
  /// </summary>
  public IResponseAccessor<EmptyResponse, InstallerDatagram> ResponseAccessor { get; } =
    new IpcAccessors.EmptyResponseAccessor();
}

public static class IpcMethods
{
  public static readonly IpcMethod<InstallRequest> InstallRequest =
    new(new IpcAccessors.InstallRequestAccessor());

  public static readonly IpcMethod<InstallStatusChangedRequest> InstallStatusChanged =
    new(new IpcAccessors.InstallStatusChangedRequestAccessor());

  public static readonly IpcMethod<CancelInstallationRequest> CancelInstallation =
    new(new IpcAccessors.CancelInstallationRequestAccessor());
}
