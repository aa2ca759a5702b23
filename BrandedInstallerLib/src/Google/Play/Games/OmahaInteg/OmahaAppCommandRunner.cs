/*
 * Runs a named command of an installed Omaha app through an OmahaContainer and reports its
 * progress as a sequence of states, which the caller enumerates before disposing the runner.
 */
using System;
using System.Collections.Generic;

namespace Google.Play.Games.OmahaInteg
{
    public class OmahaAppCommandRunner : IDisposable
    {
        private readonly OmahaContainer _omahaContainer;

        private OmahaAppCommandRunner(OmahaContainer omahaContainer)
        {
            _omahaContainer = omahaContainer;
        }

        /// <summary>
        /// Throws from OmahaContainer when the service, the app or the named command cannot be
        /// obtained.
        /// </summary>
        public static OmahaAppCommandRunner Create(string omahaAppId, string commandName)
        {
            var omahaContainer = OmahaContainer.CreateForInstalledApp(omahaAppId, commandName);
            return new OmahaAppCommandRunner(omahaContainer);
        }

        /// <summary>
        /// As an iterator, this starts the command only when enumeration begins, and starts it
        /// again if the sequence is enumerated a second time. Status is read once per step with no
        /// delay, and the final Complete or Error state is yielded before the sequence ends.
        /// </summary>
        public IEnumerable<OmahaAppCommandState> ExecuteAndPollUntilDone(
            object arg1 = null,
            object arg2 = null,
            object arg3 = null)
        {
            _omahaContainer.Execute(arg1, arg2, arg3);
            bool done = false;
            while (!done)
            {
                var state = _omahaContainer.ReadAppCommandState();
                yield return state;
                switch (state.Status)
                {
                    case OmahaAppCommandStatus.Complete:
                    case OmahaAppCommandStatus.Error:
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
