/*
 * Code-behind for the error page. It mirrors the layout when the current UI culture reads right to
 * left, and it uses the given view model as DataContext so the page's bindings resolve against it.
 */
using System.Windows;
using System.Windows.Controls;
using Google.Play.Games.BrandedInstaller.Lib.ViewModels;
using System.Threading;

namespace Google.Play.Games.BrandedInstaller.Lib.Views
{
    /// <summary>
    /// Interaction logic for ErrorPage.xaml
    /// </summary>
    public partial class ErrorPage : Page
    {
        public ErrorPage(ErrorPageViewModel vm)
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
