/*
 * Carries out the installer's final user choices: launching the installed product, relaunching the
 * installer after an error, or exiting with that error's code. Each handler opens a mutation scope
 * on the shared MutableInstallerState, reads the current state, and sets either a Terminate record
 * with an exit code or a new Error record. Launching needs a Completed state with an entry point,
 * while relaunching and exiting need an Error already set. Launch and relaunch outcomes are also
 * sent to the metrics recorder as success or failure instant events.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using Google.Draroro.Utils;
using Google.Play.Games.BrandedInstaller.Lib.Metrics;
using Google.Play.Games.BrandedInstaller.Lib.Properties;
using Google.Play.Games.BrandedInstaller.Lib.Proto;
using Google.Play.Games.InstallerTools;
using Google.Play.Games.Logging;
using Google.Draroro.Metrics;
using static Google.Play.Games.Logging.Logger;

namespace Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl;

public sealed class EndStateHandler : IEndStateHandler
{
    private static readonly Logger _log = ForEnclosingType();

    private readonly MutableInstallerState _installerState;
    private readonly IMetricsRecorder _recorder;

    public EndStateHandler(MutableInstallerState installerState, IMetricsRecorder recorder)
    {
        _installerState = installerState;
        _recorder = recorder;
    }

    /// <summary>
    /// Starts the product from the Completed state's entry point with its first-launch arguments.
    /// On success the state becomes Terminate with Success. Any exception from starting the process
    /// turns the state into an Error with the launch error code instead.
    /// </summary>
    public void HandleLaunchProduct()
    {
        using var _ = _installerState.Mutate(out var state, shouldLog: false);
        
        var completedState = state.Completed;
        if (completedState == null)
        {
            _log.Info($"Not launching product; not in Completed state; possible race condition.");
            // Nothing is changed here, so the scope is told not to commit because there is no
            // Completed state to act on.
            _.SetShouldCommit(false);
            return;
        }

        // A null or empty entry point leaves nothing to start, and this case skips the commit as
        // well.
        if (string.IsNullOrEmpty(completedState.EntryPointPath))
        {
            _log.Info($"Not launching product; entry point not found.");
            _.SetShouldCommit(false);
            return;
        }

        try
        {
            _log.Info($"Launching product.");
            Process.Start(new ProcessStartInfo()
            {
                // Process.Start will handle relative paths just like any other path.
                FileName = completedState.EntryPointPath,
                Arguments = completedState.FirstLaunchArguments
            });
            _recorder.LogInstantEvent(BattlestarEventCode.InstallerLaunchBattlestarSuccess);
            // Reaching Terminate with Success only happens after Process.Start returns without
            // throwing.
            state.Terminate = new TerminalState { ExitCode = B2i2InstallerExitCode.Success };
        }
        catch (Exception exception)
        {
            _log.Error($"Failed launching product: {exception}");
            _recorder.LogInstantEvent(BattlestarEventCode.InstallerLaunchBattlestarFailure);
            // The title resource's {APP_NAME} token is replaced with the application name, so the
            // title shown names the app.
            state.Error = new ErrorState
            {
                ErrorTitle = Resources.LaunchErrorTitle.Replace("{APP_NAME}", Resources.ApplicationName),
                ErrorMessage = Resources.LaunchErrorBody,
                ExitCode = B2i2InstallerExitCode.LaunchError
            };
        }
    }

    /// <summary>
    /// Starts a new copy of the running installer from the entry assembly's location through the
    /// shell. It then terminates this instance with the exit code of the error that led here.
    /// </summary>
    public void HandleRelaunchInstaller()
    {
        using var _ = _installerState.Mutate(out var state, shouldLog: false);
        // This is a precondition: an Error must exist, because its ExitCode becomes the terminal
        // exit code.
        Check.NotNull(state.Error, "Invalid state for RelaunchInstaller.");
        
        try
        {
            Process.Start(new ProcessStartInfo()
            {
                // Process.Start will handle relative paths just like any other path.
                FileName = Assembly.GetEntryAssembly()!.Location,
                UseShellExecute = true
            });
            _recorder.LogInstantEvent(BattlestarEventCode.InstallerRetryInstallSuccess);
            state.Terminate = new TerminalState { ExitCode = state.Error.ExitCode };
        }
        catch (Exception exception)
        {
            _log.Error($"Failed to relaunch the installer: {exception}");
            _recorder.LogInstantEvent(BattlestarEventCode.InstallerRetryInstallFailure);
            // A failed relaunch replaces the original error, so a later exit reports RelaunchError
            // rather than the first error's code.
            state.Error = new ErrorState
            {
                ErrorMessage = Resources.RelaunchError,
                ExitCode = B2i2InstallerExitCode.RelaunchError
            };
        }
    }

    /// <summary>
    /// Ends the installer with the current error's exit code, and requires an Error just as
    /// relaunching does.
    /// </summary>
    public void HandleExitInstaller()
    {
        using var _ = _installerState.Mutate(out var state, shouldLog: false);
        Check.NotNull(state.Error, "Invalid state for ExitInstaller.");
        
        // Exits with the error exit code
        state.Terminate = new TerminalState { ExitCode = state.Error.ExitCode };
    }
}
