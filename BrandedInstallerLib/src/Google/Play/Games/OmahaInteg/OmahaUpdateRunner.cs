/*
 * Drives an Omaha check, download and install for one app through an OmahaContainer, either for an
 * app created with a brand and ap string or for an installed app. PollUntilDone yields a fresh
 * OmahaUpdateState on each step. The caller moves the update forward by calling Proceed on the
 * yielded states and disposes the runner afterwards.
 */
using System;
using System.Collections.Generic;

namespace Google.Play.Games.OmahaInteg
{
    public class OmahaUpdateRunner : IDisposable
    {
        private readonly OmahaContainer _omahaContainer;

        private OmahaUpdateRunner(OmahaContainer omahaContainer)
        {
            _omahaContainer = omahaContainer;
        }

        public static OmahaUpdateRunner CreateForApp(
            string omahaAppId,
            string brand,
            string ap)
        {
            var omahaContainer =
                OmahaContainer.CreateForApp(omahaAppId, brand, ap);
            return new OmahaUpdateRunner(omahaContainer);
        }

        public static OmahaUpdateRunner CreateForInstalledApp(string omahaAppId)
        {
            var omahaContainer = OmahaContainer.CreateForInstalledApp(omahaAppId);
            return new OmahaUpdateRunner(omahaContainer);
        }

        /// <summary>
        /// Each step reads the state once with no delay. The sequence ends after yielding
        /// InstallComplete, NoUpdate or Error, while Paused and Unknown keep it going.
        /// </summary>
        public IEnumerable<OmahaUpdateState> PollUntilDone()
        {
            bool done = false;
            while (!done)
            {
                var state = _omahaContainer.ReadUpdateState();
                yield return state;
                switch (state.Status)
                {
                    case OmahaUpdateStatus.InstallComplete:
                    case OmahaUpdateStatus.NoUpdate:
                    case OmahaUpdateStatus.Error:
                        done = true;
                        break;
                }
            }
        }

        public void Dispose()
        {
            _omahaContainer.Dispose();
        }
    }
}
