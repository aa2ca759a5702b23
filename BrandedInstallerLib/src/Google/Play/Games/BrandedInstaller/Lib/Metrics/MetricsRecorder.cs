/*
 * Forwards metrics calls to an optional target recorder, and does nothing when that target is
 * null. Event details pass through a shared template before they are logged. MergeDefaultDetails
 * changes that template in place, so defaults merged earlier reach every later event.
 */
using Google.Draroro.Metrics;

namespace Google.Play.Games.BrandedInstaller.Lib.Metrics {
    /// <summary>
    /// IMetricsRecorder implementation that forwards to a target recorder.
    /// </summary>
    /// <inheritdoc cref="IMetricsRecorder"/>
    internal class MetricsRecorder : IMetricsRecorder {
        // May be null when metrics recording is disabled.
        private readonly IRecorder _targetRecorder;

        private readonly RecordDetails _recordDetailsTemplate;

        internal MetricsRecorder(IRecorder targetRecorder, RecordDetails recordDetailsTemplate) {
            _targetRecorder = targetRecorder;
            _recordDetailsTemplate = recordDetailsTemplate;
        }

        /// <inheritdoc cref="IRecorder.MergeDefaultDetails"/>
        public void MergeDefaultDetails(RecordDetails defaultDetails) {
            _recordDetailsTemplate.MergeFrom(defaultDetails);
        }

        /// <summary>
        /// The caller's object is changed and returned. A null argument yields the template
        /// instance itself, not a copy.
        /// </summary>
        private RecordDetails CreateRecordDetails(RecordDetails recordDetails) {
            if (recordDetails == null) {
                return _recordDetailsTemplate;
            }
            recordDetails.MergeFrom(_recordDetailsTemplate);
            return recordDetails;
        }

        /// <inheritdoc cref="ISimpleRecorder.LogInstantEvent"/>
        public void LogInstantEvent(
            BattlestarEventCode eventCode, RecordDetails recordDetails = null) {
            // The null-conditional call skips evaluating its arguments, so details are only merged
            // when a target exists.
            _targetRecorder?.LogInstantEvent(eventCode, CreateRecordDetails(recordDetails));
        }

        /// <inheritdoc cref="IRecorderState.SetExperimentToken"/>
        public void SetExperimentToken(byte[] token) {
            _targetRecorder?.SetExperimentToken(token);
        }

        /// <inheritdoc cref="IRecorderState.SetZwiebackCookie"/>
        public void SetZwiebackCookie(string cookie) {
            _targetRecorder?.SetZwiebackCookie(cookie);
        }

        /// <inheritdoc cref="System.IDisposable.Dispose"/>
        public void Dispose() {
            _targetRecorder?.Dispose();
        }
    }
}
