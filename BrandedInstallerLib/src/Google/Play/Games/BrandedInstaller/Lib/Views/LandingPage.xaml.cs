/*
 * Sets up the landing page like the other pages: right-to-left layout for such UI cultures and the
 * view model as DataContext. Its binding-update handler announces changed TextBlock text to screen
 * readers.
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
    /// Interaction logic for LandingPage.xaml
    /// </summary>
    public partial class LandingPage : Page
    {
        public LandingPage(LandingPageViewModel vm)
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
            var tb = sender as TextBlock;
            if (tb == null)
            {
                return;
            }

            var peer = UIElementAutomationPeer.FromElement(tb);
            // Raising LiveRegionChanged lets a screen reader announce the new text without moving
            // focus, and a null peer skips this.
            peer?.RaiseAutomationEvent(AutomationEvents.LiveRegionChanged);
        }
    }
}
