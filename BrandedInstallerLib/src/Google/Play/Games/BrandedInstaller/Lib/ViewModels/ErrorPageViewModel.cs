/*
 * Shows the installer's current error on the error page and offers the actions that go with it.
 * Once the page is navigated to, a background loop reads the state machine's observable state and
 * copies each error into bindable properties for the view. A try-again error gets a primary "try
 * again" button that relaunches the installer and a secondary "got it" button that exits. Every
 * other error gets a single "got it" exit button. A help-center command and a shared feedback
 * button are available whatever the error.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using Google.Play.Games.BrandedInstaller.Lib.Launcher;
using Google.Play.Games.BrandedInstaller.Lib.Properties;
using Google.Play.Games.BrandedInstaller.Lib.Properties.ErrorMessages;
using Google.Play.Games.BrandedInstaller.Lib.Proto;
using Google.Play.Games.Logging;
using Google.Play.Games.Observables;
using Google.Play.Games.WpfUtils.ViewModels;

namespace Google.Play.Games.BrandedInstaller.Lib.ViewModels;

public class ErrorPageViewModel : NavigationAwareBindableBase
{
    /// <summary>
    /// Fixed address that the help-center command opens through the URL launcher.
    /// </summary>
    private const string GoogleHelpCenterUrl =
        "https://support.google.com/";

    /// <summary>
    /// Supplies the observed state, and receives the relaunch and exit requests from the error
    /// buttons.
    /// </summary>
    private readonly IInstallerStateMachine _installerStateMachine;
    private readonly IUrlLauncher _urlLauncher;

    private string? _errorTitle;
    private string? _errorMessage;
    private string? _errorCode;
    private string? _errorCommandText;
    private string? _errorSecondaryCommandText;

    private RelayCommand? _errorCommand;
    private RelayCommand? _errorSecondaryCommand;
    /// <summary>
    /// Only the try-again branch sets this to Visible; every other error sets it to Collapsed.
    /// </summary>
    private Visibility _errorSecondaryCommandVisibility;

    public ErrorPageViewModel(IInstallerStateMachine installerStateMachine, IUrlLauncher urlLauncher,
        SendFeedbackButtonViewModel sendFeedbackButtonViewModel)
    {
        _installerStateMachine = installerStateMachine;
        _urlLauncher = urlLauncher;
        SendFeedbackButtonViewModel = sendFeedbackButtonViewModel;

        // Built once here because opening the help center doesn't depend on which error is shown.
        OpenHelpCenterCommand = new RelayCommand(OpenHelpCenter);
    }

    public RelayCommand OpenHelpCenterCommand { get; }
    public SendFeedbackButtonViewModel SendFeedbackButtonViewModel { get; }
    public string? ErrorTitle { get => _errorTitle; private set => SetProperty(ref _errorTitle, value); }
    public string? ErrorMessage { get => _errorMessage; private set => SetProperty(ref _errorMessage, value); }
    public string? ErrorCode { get => _errorCode; private set => SetProperty(ref _errorCode, value); }
    public string? ErrorCommandText { get => _errorCommandText; private set => SetProperty(ref _errorCommandText, value); }

    public RelayCommand? ErrorCommand
    {
        get => _errorCommand;
        private set => SetProperty(ref _errorCommand, value);
    }

    public string? ErrorSecondaryCommandText
    {
        get => _errorSecondaryCommandText;
        private set => SetProperty(ref _errorSecondaryCommandText, value);
    }

    public RelayCommand? ErrorSecondaryCommand
    {
        get => _errorSecondaryCommand;
        private set => SetProperty(ref _errorSecondaryCommand, value);
    }

    public Visibility ErrorSecondaryCommandVisibility
    {
        get => _errorSecondaryCommandVisibility;
        private set => SetProperty(ref _errorSecondaryCommandVisibility, value);
    }

    public override void OnNavigatedTo(object? data)
    {
        base.OnNavigatedTo(data);
        // The call is not awaited, so navigation returns at once. The loop keeps running until
        // NavigatedCancellationToken from the base class is cancelled.
        _ = ObserveStateAsync();
    }

    private async Task ObserveStateAsync()
    {
        // The properties are recomputed from scratch for each state this sequence yields.
        await foreach (var state in _installerStateMachine.ObservableState.LatestChangesAsync(NavigatedCancellationToken))
        {
            UpdateProperties(state);
        }
    }

    private void UpdateProperties(InstallerState? state)
    {
        // A null state, or a state with no Error set, changes nothing, so the page keeps whatever
        // it last displayed.
        if (state?.Error is not { } errorState)
        {
            return;
        }

        ErrorTitle = errorState.ErrorTitle;
        ErrorMessage = errorState.ErrorMessage;
        // Only a non-empty code is shown, wrapped in a localized template. For example, code "42"
        // replaces every "{ERROR_CODE}" token in DisplayErrorCodeText with "42". An empty code
        // gives an empty string.
        ErrorCode = errorState.ErrorCode != ""
            ? ErrorMessages.DisplayErrorCodeText.Replace("{ERROR_CODE}", errorState.ErrorCode)
            : "";

        // TryAgain offers "try again" as the primary action and "got it" (exit) as the secondary one;
        // every other action type shows only "got it" (exit).
        if (errorState.ErrorActionType == InstallerErrorActionType.TryAgain)
        {
            ErrorCommandText = Resources.TryAgainButtonText;
            // A new command is created for each error update, and the setter raises a change so
            // the bound button picks it up.
            ErrorCommand = new RelayCommand(RelaunchInstaller);

            ErrorSecondaryCommandText = Resources.GotItButtonText;
            ErrorSecondaryCommand = new RelayCommand(ExitInstaller);
            ErrorSecondaryCommandVisibility = Visibility.Visible;
        }
        else
        {
            ErrorCommandText = Resources.GotItButtonText;
            ErrorCommand = new RelayCommand(ExitInstaller);
            // The secondary text and command keep their previous values here; they are only
            // hidden.
            ErrorSecondaryCommandVisibility = Visibility.Collapsed;
        }

        // Records the text exactly as displayed, together with the error's exit code.
        _log.Info($"Displaying error message:",
            $"'{ErrorTitle}: {ErrorMessage} ({ErrorCode}) [{ErrorCommandText}]'",
            $"Exit code: {errorState.ExitCode}");
    }

    private void RelaunchInstaller()
    {
        _installerStateMachine.RelaunchInstaller();
    }

    private void ExitInstaller()
    {
        _installerStateMachine.ExitInstaller();
    }

    private void OpenHelpCenter()
    {
        _urlLauncher.LaunchUrl(GoogleHelpCenterUrl);
    }

    private static readonly Logger _log = Logger.ForEnclosingType();
}
