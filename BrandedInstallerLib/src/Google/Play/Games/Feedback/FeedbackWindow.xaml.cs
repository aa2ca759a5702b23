using System.Windows;

namespace Google.Play.Games.Feedback
{
    /// <summary>
    /// The feedback window: a description box and a send button over a FeedbackViewModel. It
    /// closes once the report is accepted.
    /// </summary>
    public partial class FeedbackWindow : Window
    {
        private readonly FeedbackViewModel _viewModel;

        public FeedbackWindow(FeedbackViewModel viewModel)
        {
            _viewModel = viewModel;
            DataContext = viewModel;
            InitializeComponent();
            // Set here rather than in XAML: XAML that names this assembly's types needs a second
            // markup pass, which the generated protobuf sources do not survive.
            DescriptionLabel.Text = Properties.Resources.DescriptionLabel;
            SendButton.Content = Properties.Resources.SendButtonText;
        }

        private async void OnSendClick(object sender, RoutedEventArgs e)
        {
            if (await _viewModel.SendAsync())
            {
                Close();
            }
        }
    }
}
