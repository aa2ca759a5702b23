/*
 * Handles the install-complete page. Arriving on the page starts the installed product through the
 * state machine, and the exit command closes the application's main window.
 */
using System.Windows;
using Google.Play.Games.BrandedInstaller.Lib;
using Google.Play.Games.WpfUtils.ViewModels;

namespace Google.Play.Games.BrandedInstaller.Lib.ViewModels;

public class InstallCompletePageViewModel : NavigationAwareBindableBase
{
    private readonly IInstallerStateMachine _installerStateMachine;

    public InstallCompletePageViewModel(IInstallerStateMachine installerStateMachine,
        SendFeedbackButtonViewModel sendFeedbackButtonViewModel)
    {
        _installerStateMachine = installerStateMachine;
        SendFeedbackButtonViewModel = sendFeedbackButtonViewModel;
        ExitCommand = new RelayCommand(Exit);
    }

    public SendFeedbackButtonViewModel SendFeedbackButtonViewModel { get; }
    public RelayCommand ExitCommand { get; }

    public override void OnNavigatedTo(object? data)
    {
        base.OnNavigatedTo(data);
        // The product launch is triggered on every navigation to this page, not when the view
        // model is constructed.
        _installerStateMachine.LaunchProduct();
    }

    private void Exit()
    {
        // Closing the main window is the whole exit path here. If there is no current application
        // or main window, nothing happens.
        Application.Current?.MainWindow?.Close();
    }
}
