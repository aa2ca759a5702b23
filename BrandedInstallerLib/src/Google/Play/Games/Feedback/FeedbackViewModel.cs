using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using Google.Draroro.Metrics;
using Google.Play.Gateway.Adapter.Battlestar.V1.Proto;
using Google.Play.Games.Feedback.LogFilesCollectors;
using Google.Play.Games.Gateway;
using Google.Play.Games.Logging;
using Google.Play.Games.WpfUtils.ViewModels;
using Google.Protobuf;
using Resources = Google.Play.Games.Feedback.Properties.Resources;

namespace Google.Play.Games.Feedback
{
    /// <summary>
    /// Backs the feedback window: collects the report's files through its collectors into a
    /// temporary folder, then sends the user's description with those files through the uploader.
    /// After a report is accepted its folder is deleted and a fresh collection starts for the next.
    /// </summary>
    public class FeedbackViewModel : BindableBase
    {
        private static readonly Logger _log = Logger.ForEnclosingType();

        private readonly IFeedbackUploader _feedbackUploader;

        private readonly Dispatcher _mainThreadDispatcher;

        private readonly IList<ILogFilesCollector> _collectors;

        private readonly IoOperations _ioOperations;

        private readonly IFeedbackViewModelProperties _properties;

        private readonly ISimpleRecorder _recorder;

        /// <summary>
        /// The folder of the current collection; null until InitializeAsync starts one.
        /// </summary>
        private Task<string> _collection;

        private string _description = string.Empty;

        private string _statusText = string.Empty;

        private bool _canSend;

        public FeedbackViewModel(
            IFeedbackUploader feedbackUploader,
            Dispatcher mainThreadDispatcher,
            IList<ILogFilesCollector> collectors,
            IoOperations ioOperations,
            IFeedbackViewModelProperties properties,
            ISimpleRecorder recorder)
        {
            _feedbackUploader = feedbackUploader;
            _mainThreadDispatcher = mainThreadDispatcher;
            _collectors = collectors;
            _ioOperations = ioOperations;
            _properties = properties;
            _recorder = recorder;
        }

        public string WindowTitle => _properties.WindowTitle;

        public string Description
        {
            get => _description;
            set => SetProperty(ref _description, value ?? string.Empty);
        }

        public string StatusText
        {
            get => _statusText;
            private set => SetProperty(ref _statusText, value);
        }

        /// <summary>
        /// False while the files are being collected or a report is being sent.
        /// </summary>
        public bool CanSend
        {
            get => _canSend;
            private set => SetProperty(ref _canSend, value);
        }

        /// <summary>
        /// Starts collecting the report's files; completes when they are all collected.
        /// </summary>
        public async Task InitializeAsync()
        {
            OnMainThread(() =>
            {
                CanSend = false;
                StatusText = Resources.CollectingStatus;
            });
            _collection = CollectAsync();
            await _collection.ConfigureAwait(false);
            OnMainThread(() =>
            {
                CanSend = true;
                StatusText = string.Empty;
            });
        }

        /// <summary>
        /// Sends the description with the collected files.
        /// </summary>
        /// <returns>Whether the gateway accepted the report; on failure the description is kept so
        /// the user can try again.</returns>
        public async Task<bool> SendAsync()
        {
            if (_collection == null)
            {
                return false;
            }
            OnMainThread(() =>
            {
                CanSend = false;
                StatusText = Resources.SendingStatus;
            });
            string reportDirectory = await _collection.ConfigureAwait(false);
            var request = new UploadFeedbackRequest
            {
                Description = Description,
                FeedbackSource = _properties.FeedbackSource,
                WindowsOsVersion = _properties.WindowsOsVersion,
            };
            foreach (string path in _ioOperations.GetFiles(reportDirectory))
            {
                request.Attachments.Add(new FeedbackAttachment
                {
                    FileName = Path.GetFileName(path),
                    Content = ByteString.CopyFrom(_ioOperations.ReadAllBytes(path)),
                });
            }

            _log.Info($"Sending feedback with {request.Attachments.Count} files");
            if (!await _feedbackUploader.UploadFeedbackAsync(request).ConfigureAwait(false))
            {
                OnMainThread(() =>
                {
                    CanSend = true;
                    StatusText = Resources.SendFailedStatus;
                });
                return false;
            }

            _recorder.LogInstantEvent(_properties.FeedbackSubmittedEventCode);
            OnMainThread(() =>
            {
                Description = string.Empty;
                StatusText = Resources.SentStatus;
            });
            _ioOperations.DeleteDirectory(reportDirectory);
            // The next report gets files collected after this one.
            _ = InitializeAsync();
            return true;
        }

        private async Task<string> CollectAsync()
        {
            string reportDirectory = _ioOperations.CreateTemporaryDirectory();
            var timeout = TimeSpan.FromMilliseconds(_properties.SystemInfoCollectionTimeoutMs);
            foreach (ILogFilesCollector collector in _collectors)
            {
                using var cancellation = new CancellationTokenSource();
                // On the pool, so that a collector that works synchronously can time out too.
                Task collecting = Task.Run(() => collector.CollectAsync(reportDirectory, cancellation.Token));
                Task first = await Task.WhenAny(collecting, Task.Delay(timeout, cancellation.Token))
                    .ConfigureAwait(false);
                // Stops the timer, or the collector when it is the one that ran late.
                cancellation.Cancel();
                if (first != collecting)
                {
                    _log.Warn($"{collector.GetType().Name} ran past {timeout} and was cancelled");
                    _recorder.LogInstantEvent(_properties.LogsCollectionTimeoutEventCode);
                    _ = collecting.ContinueWith(t => t.Exception, TaskContinuationOptions.OnlyOnFaulted);
                    continue;
                }
                try
                {
                    await collecting.ConfigureAwait(false);
                }
                catch (Exception e)
                {
                    _log.Warn($"{collector.GetType().Name} failed: {e.Message}");
                }
            }
            return reportDirectory;
        }

        /// <summary>
        /// Runs <paramref name="action"/> on the window's thread, which owns the bound properties.
        /// </summary>
        private void OnMainThread(Action action)
        {
            if (_mainThreadDispatcher.CheckAccess())
            {
                action();
            }
            else
            {
                _mainThreadDispatcher.BeginInvoke(DispatcherPriority.Normal, action);
            }
        }
    }
}
