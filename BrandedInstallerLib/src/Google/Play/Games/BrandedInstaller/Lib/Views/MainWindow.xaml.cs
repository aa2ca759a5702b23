/*
 * Code-behind for the installer's main window, which hosts a frame and swaps pages as the
 * installer state machine moves between states. The constructor gives the frame's
 * NavigationService to the navigation requirement, then resolves the navigation controller. It
 * then starts two loops that share one cancellation source: one navigates on state-case changes,
 * the other enables or disables the close button. When the window closes, that source is cancelled
 * and the state machine is told. Closing can be intercepted by the view model of the page
 * currently shown.
 */
#nullable enable

using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;
using Google.Play.Games.BrandedInstaller.Lib.Proto;
using Google.Play.Games.BrandedInstaller.Lib.ViewModels;
using Google.Play.Games.DIUtils;
using Google.Play.Games.Observables;
using Google.Play.Games.WpfUtils.Navigation;
using Google.Play.Games.WpfUtils.Views;

namespace Google.Play.Games.BrandedInstaller.Lib.Views;

public partial class MainWindow
{
    private readonly IInstallerStateMachine _installerStateMachine;
    private readonly INavigationController _navigationController;
    /// <summary>
    /// Cancelled only in MainWindow_OnClosed, which stops both observer loops.
    /// </summary>
    private readonly CancellationTokenSource _cancellationTokenSource = new();

    private readonly IResolvable<SplashPage> _splashPage;
    private readonly IResolvable<LandingPage> _landingPage;
    private readonly IResolvable<InstallProgressPage> _installProgressPage;
    private readonly IResolvable<InstallCompletePage> _installCompletePage;
    private readonly IResolvable<ErrorPage> _errorPage;

    /// <summary>
    /// Page currently navigated to. MainWindow_OnClosing uses it to let that page's view model
    /// react to a close.
    /// </summary>
    private Page? _currentPage;

    public MainWindow(MainWindowViewModel mainWindowViewModel,
        IInstallerStateMachine installerStateMachine,
        IRequirement<NavigationService> navigationServiceRequirement,
        IResolvable<INavigationController> navigationController,
        IResolvable<SplashPage> splashPage, IResolvable<LandingPage> landingPage,
        IResolvable<InstallProgressPage> installProgressPage,
        IResolvable<InstallCompletePage> installCompletePage,
        IResolvable<ErrorPage> errorPage)
    {
        InitializeComponent();

        // Mirrors the layout when the current UI culture is written right-to-left.
        if (Thread.CurrentThread.CurrentUICulture.TextInfo.IsRightToLeft)
        {
            FlowDirection = FlowDirection.RightToLeft;
        }

        DataContext = mainWindowViewModel;

        _installerStateMachine = installerStateMachine;

        _splashPage = splashPage;
        _landingPage = landingPage;
        _installProgressPage = installProgressPage;
        _installCompletePage = installCompletePage;
        _errorPage = errorPage;

        // The requirement is fulfilled with RootFrame's navigation service before the controller
        // is resolved, so the controller is resolved only after that service has been supplied.
        navigationServiceRequirement.Fulfill(RootFrame.NavigationService);
        _navigationController = navigationController.Resolve();

        // Both loops run unawaited from the constructor and stop when the token is cancelled.
        _ = ObserveStateForNavigationAsync(_cancellationTokenSource.Token);
        _ = ObserveStateForCloseButtonAsync(_cancellationTokenSource.Token);
    }

    private async Task ObserveStateForNavigationAsync(CancellationToken cancelToken)
    {
        // Observes the selected oneof case rather than the whole state.
        await foreach (var stateMachineState in _installerStateMachine.ObservableState.LatestChangesOfAsync(
                           s => s.StateMachineStateCase, cancelToken))
        {
            switch (stateMachineState)
            {
                case InstallerState.StateMachineStateOneofCase.Error:
                    // Each branch resolves its page, records it in _currentPage and navigates
                    // there. Cases not listed cause no navigation.
                    _currentPage = _errorPage.Resolve();
                    _navigationController.NavigateTo(_currentPage);
                    break;
                case InstallerState.StateMachineStateOneofCase.StartingUp:
                    _currentPage = _splashPage.Resolve();
                    _navigationController.NavigateTo(_currentPage);
                    break;
                case InstallerState.StateMachineStateOneofCase.BeforeInstall:
                    _currentPage = _landingPage.Resolve();
                    _navigationController.NavigateTo(_currentPage);
                    break;
                case InstallerState.StateMachineStateOneofCase.Installing:
                    _currentPage = _installProgressPage.Resolve();
                    _navigationController.NavigateTo(_currentPage);
                    break;
                case InstallerState.StateMachineStateOneofCase.Completed:
                    _currentPage = _installCompletePage.Resolve();
                    _navigationController.NavigateTo(_currentPage);
                    break;
                case InstallerState.StateMachineStateOneofCase.Terminate:
                    // Cleared before Close so the closing handler finds no page view model to
                    // intercept the shutdown. Returning ends the loop.
                    _currentPage = null;
                    Close();
                    return;
            }
        }
    }

    private async Task ObserveStateForCloseButtonAsync(CancellationToken cancelToken)
    {
        await foreach (var userCanCancel in _installerStateMachine.ObservableState.LatestChangesOfAsync(
                           s => s.Installing?.CanCancel ?? true, cancelToken))
        {
            CloseButton.IsEnabled = userCanCancel;
        }
    }

    private void OnMouseDown(object sender, MouseButtonEventArgs e)
    {
        // Drags the window, passing along the button that changed.
        this.SafeDragMove(e.ChangedButton);
    }

    private void OnClose(object sender, ExecutedRoutedEventArgs e)
    {
        Close();
    }

    private void OnMinimizeClicked(object sender, RoutedEventArgs e)
    {
        WindowState = WindowState.Minimized;
    }

    private void ImageOnImageFailed(object sender, ExceptionRoutedEventArgs e)
    {
        // If the background image fails to load, the view model is asked to switch to its default
        // background.
        if (DataContext is MainWindowViewModel mainWindowViewModel)
        {
            mainWindowViewModel.UseDefaultBackground();
        }
    }

    private void MainWindow_OnClosing(object? sender, CancelEventArgs e)
    {
        // Only a page whose DataContext implements IInterceptWindowClosing gets the closing event
        // args, and it may use them to cancel the close.
        if (_currentPage?.DataContext is IInterceptWindowClosing interceptWindowClosing)
        {
            interceptWindowClosing.InterceptWindowClosing(e);
        }
    }

    private void MainWindow_OnClosed(object? sender, EventArgs e)
    {
        // Cancellation comes first so neither observer loop reacts to state changes that follow
        // the OnClose notification.
        _cancellationTokenSource.Cancel();
        _installerStateMachine.OnClose();
    }
}
