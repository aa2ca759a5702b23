/*
 * Opens URLs. HyperlinkRequestNavigate matches the WPF Hyperlink RequestNavigate handler
 * signature, so it can be wired directly.
 */
using System.Windows.Navigation;

namespace Google.Play.Games.BrandedInstaller.Lib.Launcher
{
    public interface IUrlLauncher
    {
        void HyperlinkRequestNavigate(object sender, RequestNavigateEventArgs e);

        void LaunchUrl(string url);
    }
}
