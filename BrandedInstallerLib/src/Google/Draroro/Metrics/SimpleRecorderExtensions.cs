namespace Google.Draroro.Metrics
{
    /// <summary>
    /// Descriptor and metric events over ISimpleRecorder.LogInstantEvent. As in
    /// Recorder.LogInstantEventWithDescriptorAndMetric, the value is set first and recordDetails is
    /// merged over it, so a value already set in recordDetails wins.
    /// </summary>
    public static class SimpleRecorderExtensions
    {
        public static void LogInstantEventWithDescriptor(this ISimpleRecorder recorder, BattlestarEventCode eventCode,
                                                         long descriptorValue, RecordDetails recordDetails = null)
        {
            var details = new RecordDetails { EventDescriptor = descriptorValue };
            details.MergeFrom(recordDetails);
            recorder.LogInstantEvent(eventCode, details);
        }

        public static void LogInstantEventWithMetric(this ISimpleRecorder recorder, BattlestarEventCode eventCode,
                                                     long metricValue, RecordDetails recordDetails = null)
        {
            var details = new RecordDetails { MetricValue = metricValue };
            details.MergeFrom(recordDetails);
            recorder.LogInstantEvent(eventCode, details);
        }
    }
}
