using System;

namespace Google.Draroro.Metrics {
  /// <summary>
  /// Recorder used by the emulator and its installer. Implementations forward to the native library
  /// wrapped by MetricsRecorderInterop, which keeps one recorder per process, so every instance
  /// shares the same session and tokens. Calls made after ShutdownRecorder are not allowed, and
  /// Dispose is expected to end the same way.
  /// </summary>
  public interface IRecorder : IDisposable {
    /// <summary>
    /// Reads the recorder's current invariants as a parsed message. The native call fills a caller
    /// buffer and, when that buffer is too small, returns the size it needs, so implementations
    /// must be ready to retry with a buffer of that size.
    /// </summary>
    SessionInvariants GetSessionInvariants();

    // Merges one set of session invariants into the recorder.
    void MergeSessionInvariants(Google.Draroro.Metrics.SessionInvariants sessionInvariants);

    // Sets the Zwieback cookie for logging upload.
    void SetZwiebackCookie(string cookie);

    // Set the experiment token for logging upload.
    void SetExperimentToken(byte[] experimentTokenByteArray);

    // Clears the experiment token.
    void ClearExperimentToken();

    // Sets the current logged-in user's auth token to the recorder.
    void SetAuthToken(string authToken);

    // Logs a Battlestar INSTANT event with |eventCode|.
    void LogInstantEvent(Google.Draroro.Metrics.BattlestarEventCode eventCode,
                         RecordDetails recordDetails = null);

    // Logs a Battlestar INSTANT event with |eventCode| and |packageName|.
    void LogInstantEvent(BattlestarEventCode eventCode, string packageName);

    // Logs a Battlestar INSTANT event with |eventCode| and |descriptorValue|.
    void LogInstantEventWithDescriptor(BattlestarEventCode eventCode, long descriptorValue,
                                       RecordDetails recordDetails = null);

    // Logs a Battlestar INSTANT event with |eventCode|, |descriptorValue| and
    // |packageName|.
    void LogInstantEventWithDescriptor(BattlestarEventCode eventCode,
                                       long descriptorValue,
                                       string packageName);

    // Logs a Battlestar INSTANT event with |eventCode| and |metricValue|.
    void LogInstantEventWithMetric(BattlestarEventCode eventCode,
                                   long metricValue,
                                   RecordDetails recordDetails = null);

    // Logs a Battlestar INSTANT event with |eventCode|, |metricValue| and
    // |packageName|.
    void LogInstantEventWithMetric(BattlestarEventCode eventCode,
                                   long metricValue,
                                   string packageName);

    // Logs a Battlestar INSTANT event with |eventCode|, |metricValue| and
    // |descriptorValue|.
    void LogInstantEventWithDescriptorAndMetric(BattlestarEventCode eventCode,
                                   long descriptorValue,
                                   long metricValue,
                                   RecordDetails recordDetails = null);

    // Logs a Battlestar DURATION event.
    void LogDurationEvent(BattlestarEventCode eventCode, long durationMillis);

    // Logs a Battlestar HIGH_FREQUENCY event.
    void IncrementHighFrequencyEvent(BattlestarEventCode eventCode);

    // Logs a Battlestar HIGH_FREQUENCY event with |descriptorValue|.
    void IncrementHighFrequencyEventWithDescriptor(BattlestarEventCode eventCode,
                                                   long descriptorValue);

    // Merges a Battlestar SUMMARIZED_METRICS event.
    bool MergeSummarizedMetric(BattlestarEventCode eventCode, RecordDetails recordDetails);

    // Resets the session ID.
    void StartNewSession();

    // Cleans up any tasks running on the recorder. Don't call any recorder
    // functions after this method.
    void ShutdownRecorder();
  }
}
