namespace Google.Draroro.Metrics
{
    /// <summary>
    /// The smallest recorder: instant events with optional details. The descriptor and metric
    /// forms are extension methods (SimpleRecorderExtensions) that put the value in the details.
    /// </summary>
    public interface ISimpleRecorder
    {
        void LogInstantEvent(BattlestarEventCode eventCode, RecordDetails recordDetails = null);
    }
}
