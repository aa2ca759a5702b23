/*
 * Builds the WPF application around a main window supplied through dependency injection, and shows
 * that window when startup runs.
 */
using System.Windows;
using Google.Play.Games.BrandedInstaller.Lib.Views;
using Google.Play.Games.DIUtils;

namespace Google.Play.Games.BrandedInstaller.Lib
{
    public partial class App : Application
    {
        public App(IResolvable<MainWindow> mainWindow)
        {
            InitializeComponent();
            MainWindow = mainWindow.Resolve();
        }

        protected override void OnStartup(System.Windows.StartupEventArgs e)
        {
            base.OnStartup(e);
            // MainWindow is assigned in the constructor, so it is already set by the time startup
            // runs.
            MainWindow.Show();
        }
    }
}
