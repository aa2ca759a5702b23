using Google.Draroro.Metrics;

namespace Google.Play.Games.BrandedInstaller.Lib.Metrics {
    /// <summary>
    /// No-Op implementation of IMetricsRecorder.
    /// </summary>
    /// <inheritdoc cref="IMetricsRecorder"/>
    internal class NoOpMetricsRecorder : IMetricsRecorder {
        /// <inheritdoc cref="IRecorder.MergeDefaultDetails"/>
        public void MergeDefaultDetails(RecordDetails defaultDetails) {
        }

        /// <inheritdoc cref="ISimpleRecorder.LogInstantEvent"/>
        public void LogInstantEvent(
            BattlestarEventCode eventCode, RecordDetails recordDetails = null) {
        }

        /// <inheritdoc cref="IRecorderState.SetExperimentToken"/>
        public void SetExperimentToken(byte[] token) {
        }

        /// <inheritdoc cref="IRecorderState.SetZwiebackCookie"/>
        public void SetZwiebackCookie(string cookie) {
        }

        /// <inheritdoc cref="System.IDisposable.Dispose"/>
        public void Dispose() {
        }
    }
}
