/*
 * Holds the installer's observable state as a mutable proto observable over an InstallerState that
 * starts empty, and adds a helper that replaces its error section.
 */
using Google.Play.Games.BrandedInstaller.Lib.Proto;
using Google.Play.Games.InstallerTools;
using Google.Play.Games.Observables;

namespace Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl
{
    public sealed class MutableInstallerState : MutableProtoObservable<InstallerState>
    {
        public MutableInstallerState() : base(new InstallerState(), cancellationSignal: null, turnOwnershipTransferrable: true)
        {
        }

        public void MutateError(
            B2i2InstallerExitCode exitCode,
            string errorTitle,
            string? errorMessage = null,
            InstallerErrorActionType errorActionType = InstallerErrorActionType.None,
            string errorCode = "")
        {
            // The edit is made inside the using scope of what Mutate returns. A null message is
            // stored as an empty string, and every error field is overwritten together.
            using var _ = Mutate(out var state);
            state.Error = new ErrorState
            {
               ErrorTitle = errorTitle,
               ErrorMessage = errorMessage ?? string.Empty,
               ExitCode = exitCode,
               ErrorActionType = errorActionType,
               ErrorCode = errorCode
            };
        }
    }
}
