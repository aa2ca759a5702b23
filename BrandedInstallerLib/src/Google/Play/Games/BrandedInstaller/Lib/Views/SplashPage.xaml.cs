/*
 * Splash page that mirrors its layout for right-to-left cultures and binds to the view model it
 * receives.
 */
#nullable enable

using System.Threading;
using System.Windows.Controls;
using Google.Play.Games.BrandedInstaller.Lib.ViewModels;

namespace Google.Play.Games.BrandedInstaller.Lib.Views;

public partial class SplashPage : Page
{
    public SplashPage(SplashPageViewModel vm)
    {
        InitializeComponent();

        if (Thread.CurrentThread.CurrentUICulture.TextInfo.IsRightToLeft)
        {
            FlowDirection = System.Windows.FlowDirection.RightToLeft;
        }

        // The given view model becomes the page's binding source.
        DataContext = vm;
    }
}
