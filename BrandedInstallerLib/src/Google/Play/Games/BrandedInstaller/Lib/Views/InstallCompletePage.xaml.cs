/*
 * Builds the install-complete page. It switches FlowDirection to right-to-left when the current UI
 * culture needs it and sets the supplied view model as DataContext for the XAML bindings.
 */
using System.Windows;
using System.Windows.Controls;
using Google.Play.Games.BrandedInstaller.Lib.ViewModels;
using System.Threading;

namespace Google.Play.Games.BrandedInstaller.Lib.Views
{
    /// <summary>
    /// Interaction logic for InstallCompletePage.xaml
    /// </summary>
    public partial class InstallCompletePage : Page
    {
        public InstallCompletePage(InstallCompletePageViewModel vm)
        {
            InitializeComponent();

            if (Thread.CurrentThread.CurrentUICulture.TextInfo.IsRightToLeft)
            {
                this.FlowDirection = FlowDirection.RightToLeft;
            }

            DataContext = vm;
        }
    }
}
