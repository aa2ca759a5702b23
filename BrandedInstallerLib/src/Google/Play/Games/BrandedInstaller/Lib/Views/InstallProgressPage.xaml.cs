/*
 * Builds the install progress page with right-to-left support and its view model as DataContext.
 * Whenever a bound TextBlock receives a new value, it raises a live-region event so the change can
 * be heard through assistive technology.
 */
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Data;
using Google.Play.Games.BrandedInstaller.Lib.ViewModels;
using System.Threading;

namespace Google.Play.Games.BrandedInstaller.Lib.Views
{
    /// <summary>
    /// Interaction logic for InstallProgressPage.xaml
    /// </summary>
    public partial class InstallProgressPage : Page
    {
        public InstallProgressPage(InstallProgressPageViewModel vm)
        {
            InitializeComponent();

            if (Thread.CurrentThread.CurrentUICulture.TextInfo.IsRightToLeft)
            {
                this.FlowDirection = FlowDirection.RightToLeft;
            }

            DataContext = vm;
        }

        private void OnTextBlockTargetUpdated(object sender, DataTransferEventArgs e)
        {
            // Only TextBlock senders are handled; other elements are ignored.
            var tb = sender as TextBlock;
            if (tb == null)
            {
                return;
            }

            // FromElement returns null when no automation peer has been created for the element,
            // in which case no event is raised.
            var peer = UIElementAutomationPeer.FromElement(tb);
            peer?.RaiseAutomationEvent(AutomationEvents.LiveRegionChanged);
        }
    }
}
