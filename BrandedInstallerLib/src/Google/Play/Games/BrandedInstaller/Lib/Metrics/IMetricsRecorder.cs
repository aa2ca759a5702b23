/*
 * A simple metrics recorder that also accepts default record details, an experiment token and a
 * cookie, and needs disposing.
 */
using System;
using Google.Draroro.Metrics;

namespace Google.Play.Games.BrandedInstaller.Lib.Metrics
{
    public interface IMetricsRecorder : ISimpleRecorder, IDisposable
    {
        void MergeDefaultDetails(RecordDetails defaultDetails);

        void SetExperimentToken(byte[] token);

        void SetZwiebackCookie(string cookie);
    }
}
