using System;
using System.Runtime.InteropServices;
using System.Text;
using Google.Protobuf;

namespace Google.Draroro.Metrics {
  // Wrapper around the native recorder delegate library.
  public static class MetricsRecorderInterop {
    /// <summary>
    /// Every extern below binds to this file name with the Cdecl convention. Renaming it or
    /// changing the convention on one entry breaks each call made through it at the first call, not
    /// at load time.
    /// </summary>
    public const string RecorderDllName = "recorder_delegate_lib.dll";

    // Returns whether init was successful. If this fails, it should be treated
    // as an unrecoverable error.
    [DllImport(RecorderDllName, EntryPoint = "initialize_recorder", CallingConvention = CallingConvention.Cdecl)]
    public static extern bool InitializeRecorder(int logSource,
        [In] byte[] serializedBattlestarClientInfo, int clientInfoSize);

    // Returns required size of invariantsBuffer if |invariantsBufferSize| is
    // less than that.
    [DllImport(RecorderDllName, EntryPoint = "get_session_invariants", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    public static extern long GetSessionInvariants([Out] byte[] invariantsBuffer,
                                                   long invariantsBufferSize);

    // Merges one set of session invariants into the recorder and returns true if
    // the recorder has merged it.
    [DllImport(RecorderDllName, EntryPoint = "merge_session_invariants", CallingConvention = CallingConvention.Cdecl)]
    public static extern bool MergeSessionInvariants(
      [In]byte[] serializedSessionInvariants, int invariantsSize);

    // Sets the Zwieback cookie used to upload logs.
    [DllImport(RecorderDllName, EntryPoint = "set_zwieback_cookie", CallingConvention = CallingConvention.Cdecl)]
    public static extern void SetZwiebackCookie(string cookie);

    // Sets the experiment token that we are going to log.
    [DllImport(RecorderDllName, EntryPoint = "set_experiment_token", CallingConvention = CallingConvention.Cdecl)]
    public static extern void SetExperimentToken(
      [In] byte[] experiment_token_bytes, int bytes_length);

    // Clears any saved experiment token to be logged.
    [DllImport(RecorderDllName, EntryPoint = "clear_experiment_token", CallingConvention = CallingConvention.Cdecl)]
    public static extern void ClearExperimentToken();

    // Sets the current logged-in user's OAuth token to the recorder.
    // |newOAuthToken| can be null.
    [DllImport(RecorderDllName, EntryPoint = "set_oauth_token", CallingConvention = CallingConvention.Cdecl)]
    public static extern void SetOauthToken(string newOAuthToken);

    // Reports the log source that this recorder is reporting for.
    [DllImport(RecorderDllName, EntryPoint = "battlestar_recorder_log_source", CallingConvention = CallingConvention.Cdecl)]
    public static extern int BattlestarRecorderLogSource();

    ///////////////////////// Metrics Record Calls. /////////////////////////

    // Logs a Battlestar INSTANT event with |eventCode|.
    [DllImport(RecorderDllName, EntryPoint = "add_instant_event", CallingConvention = CallingConvention.Cdecl)]
    public static extern void AddInstantEvent(int eventCode);

    // Logs a Battlestar INSTANT event with |eventCode| and |descriptor|.
    [DllImport(RecorderDllName, EntryPoint = "add_instant_event_with_descriptor", CallingConvention = CallingConvention.Cdecl)]
    public static extern void AddInstantEventWithDescriptor(int eventCode, long descriptor);

    // Logs a Battlestar INSTANT event with |eventCode| and |metricValue|.
    [DllImport(RecorderDllName, EntryPoint = "add_instant_event_with_metric", CallingConvention = CallingConvention.Cdecl)]
    public static extern void AddInstantEventWithMetric(int eventCode, long metricValue);

    // Logs a Battlestar INSTANT event with |eventCode| and additional details.
    [DllImport(RecorderDllName, EntryPoint = "add_instant_event_with_serialized_details", CallingConvention = CallingConvention.Cdecl)]
    public static extern void AddInstantEventWithSerializedDetails(int eventCode,
        [In] byte[] serializedDetails, int detailsSize);

    // Logs a Battlestar INSTANT event with |eventCode|, |descriptor| and
    // additional details.
    [DllImport(RecorderDllName, EntryPoint = "add_instant_event_with_descriptor_and_serialized_details", CallingConvention = CallingConvention.Cdecl)]
    public static extern void AddInstantEventWithDescriptorAndSerializedDetails(
        int eventCode, long descriptor, [In] byte[] serializedDetails, int detailsSize);

    // Logs a Battlestar INSTANT event with |eventCode|, |metricValue| and
    // additional details.
    [DllImport(RecorderDllName, EntryPoint = "add_instant_event_with_metric_and_serialized_details", CallingConvention = CallingConvention.Cdecl)]
    public static extern void AddInstantEventWithMetricAndSerializedDetails(
        int eventCode, long metricValue, [In] byte[] serializedDetails, int detailsSize);

    // Logs a Battlestar INSTANT event with |eventCode| and package name.
    // |packageName| is the full name of the calling package.
    [DllImport(RecorderDllName, EntryPoint = "add_instant_event_with_package_name", CallingConvention = CallingConvention.Cdecl)]
    public static extern void AddInstantEventWithPackageName(int eventCode, string packageName);

    // Logs a Battlestar INSTANT event with |eventCode| and package name and
    // version information.
    // |packageName| is the full name of the calling package.
    [DllImport(RecorderDllName, EntryPoint = "add_instant_event_with_package_details", CallingConvention = CallingConvention.Cdecl)]
    public static extern void AddInstantEventWithPackageDetails(int eventCode,
        string packageName, string versionString,
        int versionCode);

    // Logs a Battlestar INSTANT event with |eventCode|, |descriptor| and package
    // name.
    // |packageName| is the full name of the calling package.
    [DllImport(RecorderDllName, EntryPoint = "add_instant_event_with_descriptor_and_package_name", CallingConvention = CallingConvention.Cdecl)]
    public static extern void AddInstantEventWithDescriptorAndPackageName(
        int eventCode, long descriptor, string packageName);

    // Logs a Battlestar INSTANT event with |eventCode|, |descriptor| and package
    // name and version information.
    // |packageName| is the full name of the calling package.
    [DllImport(RecorderDllName, EntryPoint = "add_instant_event_with_descriptor_and_package_details", CallingConvention = CallingConvention.Cdecl)]
    public static extern void AddInstantEventWithDescriptorAndPackageDetails(
        int eventCode, long descriptor, string packageName,
        string versionString, int versionCode);

    // Logs a Battlestar INSTANT event with |eventCode|, |metricValue| and
    // |packageName|.
    // |packageName| is the full name of the calling package.
    [DllImport(RecorderDllName, EntryPoint = "add_instant_event_with_metric_and_package_name", CallingConvention = CallingConvention.Cdecl)]
    public static extern void AddInstantEventWithMetricAndPackageName(
        int eventCode, long metricValue, string packageName);

    // Logs a Battlestar INSTANT event with |eventCode|, |metricValue| and
    // package name and version information.
    // |packageName| is the full name of the calling package.
    [DllImport(RecorderDllName, EntryPoint = "add_instant_event_with_metric_and_package_details", CallingConvention = CallingConvention.Cdecl)]
    public static extern void AddInstantEventWithMetricAndPackageDetails(
        int eventCode, long metricValue, string packageName,
        string versionString, int versionCode);

    // Logs a Battlestar HIGH_FREQUENCY event.
    [DllImport(RecorderDllName, EntryPoint = "increment_high_frequency_event", CallingConvention = CallingConvention.Cdecl)]
    public static extern void IncrementHighFrequencyEvent(int eventCode);

    // Merges a Battlestar SUMMARIZED_METRICS event.
    [DllImport(RecorderDllName, EntryPoint = "merge_summarized_metric", CallingConvention = CallingConvention.Cdecl)]
    public static extern bool MergeSummarizedMetric(
        int eventCode, [In] byte[] serializedDetails, int detailsSize);

    // Logs a Battlestar HIGH_FREQUENCY event incremented by |step|.
    [DllImport(RecorderDllName, EntryPoint = "increment_high_frequency_event_step", CallingConvention = CallingConvention.Cdecl)]
    public static extern void IncrementHighFrequencyEventStep(
        int eventCode, long step);

    // Logs a Battlestar HIGH_FREQUENCY event with |descriptor|.
    [DllImport(RecorderDllName, EntryPoint = "increment_high_frequency_descriptor_event", CallingConvention = CallingConvention.Cdecl)]
    public static extern void IncrementHighFrequencyDescriptorEvent(
        int eventCode, long descriptor);

    // Logs a Battlestar HIGH_FREQUENCY event with |descriptor| incremented by
    // |step|.
    [DllImport(RecorderDllName, EntryPoint = "increment_high_frequency_descriptor_event_step", CallingConvention = CallingConvention.Cdecl)]
    public static extern void IncrementHighFrequencyDescriptorEventStep(
        int eventCode, long descriptor, long step);

    // Logs a Battlestar HISTOGRAM_METRICS event with |metricValue|.
    [DllImport(RecorderDllName, EntryPoint = "increment_histogram_metric", CallingConvention = CallingConvention.Cdecl)]
    public static extern void IncrementHistogramMetric(
        int eventCode, long metricValue);

    // Starts a DURATION event.
    [DllImport(RecorderDllName, EntryPoint = "start_duration_event", CallingConvention = CallingConvention.Cdecl)]
    public static extern ulong StartDurationEvent(int eventCode);

    // Ends a DURATION event previously started with StartDurationEvent(eventCode).
    [DllImport(RecorderDllName, EntryPoint = "end_duration_event", CallingConvention = CallingConvention.Cdecl)]
    public static extern bool EndDurationEvent(ulong durationEventId);

    // Cancels a DURATION event previously started with StartDurationEvent(eventCode).
    [DllImport(RecorderDllName, EntryPoint = "cancel_duration_event", CallingConvention = CallingConvention.Cdecl)]
    public static extern bool CancelDurationEvent(ulong durationEventId);

    // Logs a Battlestar DURATION event.
    [DllImport(RecorderDllName, EntryPoint = "add_duration_event", CallingConvention = CallingConvention.Cdecl)]
    public static extern void AddDurationEvent(int eventCode, long durationMs);

    // Starts a new metrics session which will rotate the session ID.
    [DllImport(RecorderDllName, EntryPoint = "start_new_session", CallingConvention = CallingConvention.Cdecl)]
    public static extern void StartNewSession();

    // Shuts down the recorder. After calling this method, no other methods
    // should be called.
    [DllImport(RecorderDllName, EntryPoint = "shutdown_recorder", CallingConvention = CallingConvention.Cdecl)]
    public static extern void ShutdownRecorder();

    /////////////////////////// Debug. ////////////////////////////////

    // Writes the last batch to the caller's |str|, filling at most |len|
    // characters.
    [DllImport(RecorderDllName, EntryPoint = "get_last_batch_debug_string", CallingConvention = CallingConvention.Cdecl)]
    public static extern void GetLastBatchDebugString(
        StringBuilder str, int len);
  }
}
