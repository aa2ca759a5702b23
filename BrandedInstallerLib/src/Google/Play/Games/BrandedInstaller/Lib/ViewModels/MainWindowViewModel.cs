/*
 * Supplies the main window's background and logo image URLs. The constructor sets the packaged
 * default background and then starts watching the state machine's BeforeInstall states. The first
 * non-null state decides the branding, and the loop then stops, so later states never change the
 * images. UseDefaultBackground resets the default image and can be called from outside.
 */
using Google.Play.Games.BrandedInstaller.Lib.Properties;
using Google.Play.Games.Observables;
using Google.Play.Games.WpfUtils.ViewModels;
using System.Threading.Tasks;

namespace Google.Play.Games.BrandedInstaller.Lib.ViewModels
{
    public class MainWindowViewModel : BindableBase
    {
        private readonly IInstallerStateMachine _installerStateMachine;

        private const string DefaultBackgroundImageUrl =
            "pack://application:,,,/BrandedInstallerLib;component/Assets/background.png";

        private string _backgroundImageUrl;

        public string BackgroundImageUrl
        {
            get => _backgroundImageUrl;
            set => SetProperty(ref _backgroundImageUrl, value);
        }

        private string _logoImageUrl;

        public string LogoImageUrl
        {
            get => _logoImageUrl;
            set => SetProperty(ref _logoImageUrl, value);
        }

        private bool _hasCustomImage;

        public bool HasCustomImage
        {
            get => _hasCustomImage;
            set => SetProperty(ref _hasCustomImage, value);
        }

        public MainWindowViewModel(
            IInstallerStateMachine installerStateMachine)
        {
            _installerStateMachine = installerStateMachine;

            UseDefaultBackground();
            // Not awaited, and no cancellation token is passed; the task finishes once the first
            // non-null state has been handled.
            _ = ObserveStateAsync();
        }

        public void UseDefaultBackground()
        {
            BackgroundImageUrl = DefaultBackgroundImageUrl;
            HasCustomImage = false;
        }

        private async Task ObserveStateAsync()
        {
            var stateChanges =
                _installerStateMachine.ObservableState.LatestChangesOfAsync(s => s.BeforeInstall);

            await foreach (var state in stateChanges)
            {
                if (state == null)
                    continue;

                // A branded tag supplies the background when its URL is non-empty and always
                // supplies the logo URL, which may be null. An unbranded state keeps the defaults.
                // Both paths break, so only the first non-null state ever applies.
                if (state.Tag?.SingleGameBranding is { } branding)
                {
                    // A branded tag without a background image keeps the default URL, with
                    // HasCustomImage false.
                    HasCustomImage = branding.BackgroundImage?.Url is { Length: > 0 };
                    BackgroundImageUrl = HasCustomImage ? branding.BackgroundImage.Url : DefaultBackgroundImageUrl;

                    LogoImageUrl = branding.Logo?.Url;
                    break;
                }

                break;
            }
        }
    }
}
