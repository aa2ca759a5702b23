/*
 * Satisfies IRecorder and IDisposable with members that record nothing. Callers can pass this
 * object wherever a recorder is needed, and every logging, token and session call returns at once
 * with no effect. Only two members produce values: GetSessionInvariants hands back a new default
 * SessionInvariants, and MergeSummarizedMetric reports false. No state is kept, so calls may come
 * in any order, including after ShutdownRecorder or Dispose.
 */
using System;

namespace Google.Draroro.Metrics
{
    // Class for no-op IRecorder functions.
    public class NoOpRecorder : IRecorder, IDisposable
    {
        /// <summary>
        /// Returns a new instance on each call rather than a shared one, so a caller that changes
        /// the result affects nothing else.
        /// </summary>
        public SessionInvariants GetSessionInvariants()
        {
            return new SessionInvariants();
        }

        /// <summary>
        /// Marked virtual, like the RecordDetails overloads of LogInstantEvent and
        /// LogInstantEventWithMetric and like MergeSummarizedMetric, so a subclass can override
        /// just these while the others stay empty.
        /// </summary>
        public virtual void MergeSessionInvariants(SessionInvariants sessionInvariants) { }

        public void SetZwiebackCookie(string cookie) { }

        public void SetExperimentToken(byte[] experimentTokenByteArray) { }

        public void ClearExperimentToken() { }

        public void SetAuthToken(string authToken) { }

        public virtual void LogInstantEvent(
            BattlestarEventCode eventCode,
            RecordDetails recordDetails = null
        ) { }

        public void LogInstantEvent(BattlestarEventCode eventCode, string packageName) { }

        public void LogInstantEventWithDescriptor(
            BattlestarEventCode eventCode,
            long descriptorValue,
            RecordDetails recordDetails = null
        ) { }

        public void LogInstantEventWithDescriptor(
            BattlestarEventCode eventCode,
            long descriptorValue,
            string packageName
        ) { }

        public virtual void LogInstantEventWithMetric(
            BattlestarEventCode eventCode,
            long metricValue,
            RecordDetails recordDetails = null
        ) { }

        public void LogInstantEventWithMetric(
            BattlestarEventCode eventCode,
            long metricValue,
            string packageName
        ) { }

        public void LogInstantEventWithDescriptorAndMetric(
            BattlestarEventCode eventCode,
            long descriptorValue,
            long metricValue,
            RecordDetails recordDetails = null
        ) { }

        public void LogDurationEvent(BattlestarEventCode eventCode, long durationMillis) { }

        public void IncrementHighFrequencyEvent(BattlestarEventCode eventCode) { }

        public void IncrementHighFrequencyEventWithDescriptor(
            BattlestarEventCode eventCode,
            long descriptorValue
        ) { }

        /// <summary>
        /// Returns false whatever the arguments, because nothing is merged.
        /// </summary>
        public virtual bool MergeSummarizedMetric(
            BattlestarEventCode eventCode,
            RecordDetails recordDetails
        )
        {
            return false;
        }

        public void StartNewSession() { }

        public void ShutdownRecorder() { }

        public void Dispose() { }
    }
}
