/*
 * Code-behind for a two-button dialog window. It mirrors its layout for right-to-left UI cultures
 * and reports which button was pressed through DialogResult.
 */
using System.Windows;
using System.Windows.Controls;
using System.Threading;

namespace Google.Play.Games.BrandedInstaller.Lib.Views
{
    public partial class DialogWindow : Window
    {
        public DialogWindow()
        {
            this.InitializeComponent();

            if (Thread.CurrentThread.CurrentUICulture.TextInfo.IsRightToLeft)
            {
                this.FlowDirection = FlowDirection.RightToLeft;
            }
        }

        private void SecondaryButtonOnClick(object sender, RoutedEventArgs e)
        {
            // When the window was opened with ShowDialog, setting DialogResult closes it and
            // ShowDialog returns this value: false for the secondary button, true for the primary.
            DialogResult = false;
        }

        private void PrimaryButtonOnClick(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
