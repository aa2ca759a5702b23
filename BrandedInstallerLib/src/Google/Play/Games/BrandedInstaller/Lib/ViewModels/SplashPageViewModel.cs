/*
 * Once navigated to, follows the installer state machine's latest state changes and passes each
 * one to UpdateProperties until the page's navigation token is cancelled.
 */
using System.Threading.Tasks;
using Google.Play.Games.BrandedInstaller.Lib.Proto;
using Google.Play.Games.WpfUtils.ViewModels;

namespace Google.Play.Games.BrandedInstaller.Lib.ViewModels;

/// <summary>
/// The ViewModel for splash UX
/// </summary>
public class SplashPageViewModel : NavigationAwareBindableBase
{
    private readonly IInstallerStateMachine _installerStateMachine;

    public SplashPageViewModel(IInstallerStateMachine installerStateMachine)
    {
        _installerStateMachine = installerStateMachine;
    }

    /// <inheritdoc/>
    public override void OnNavigatedTo(object data)
    {
        base.OnNavigatedTo(data);
        // Not awaited, so navigation returns immediately while the observation loop keeps running.
        ObserveStateAsync();
    }

    private async Task ObserveStateAsync()
    {
        await foreach (var state in _installerStateMachine.ObservableState.LatestChangesAsync(NavigatedCancellationToken))
        {
            UpdateProperties(state);
        }
    }

    private void UpdateProperties(InstallerState state)
    {
    }
}
