using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Google.Draroro.Shared.V1;
using Google.Draroro.Utils;
using Google.Play.Games.BrandedInstaller.Lib.Metrics;
using Google.Play.Games.InstallerPhenotype;
using Google.Play.Games.Logging;
using Google.Draroro.Metrics;

namespace Google.Play.Games.BrandedInstaller.Lib.Phenotype {
    /// <summary>
    /// A concrete implementation of <see cref="IPhenotypeClient"/>, used by
    /// the production code to talk to the Phenotype .NET wrapper.
    /// <see href="https://android.googlesource.com/platform/packages/apps/Phenotype/+/refs/heads/android13-d1-release/README.md#configflags-instantiate-in-process"/>
    /// </summary>
    public class PhenotypeClient : IPhenotypeClient {
        private static readonly Logger _log = Logger.ForEnclosingType();

        /// <summary>
        /// Volatile so that a caller on another thread sees the flag written after the Task.Run
        /// continuation.
        /// </summary>
        private volatile bool _isInitialized = false;
        /// <summary>
        /// Guards InitializeAsync so that it can run only once, even with concurrent calls.
        /// </summary>
        private readonly AtomicBoolean _initializeCalled = new AtomicBoolean();

        /// <summary>
        /// Starts with an empty Features so the field is never null; GetFlags still throws until
        /// initialization finishes.
        /// </summary>
        private InstallerExperimentFlags _flags = new InstallerExperimentFlags { Features = new InstallerExperimentFlags.Types.Features() };

        private EventCallback _eventCallback;
        private IMetricsRecorder _metricsRecorder;
        private IInstallerPhenotypeFlagOverrides _flagOverrides;
        private readonly IInstallerPhenotypeLibrary _phenotypeLibrary;

        public PhenotypeClient(IInstallerPhenotypeLibrary phenotypeLibrary) {
            _phenotypeLibrary = phenotypeLibrary;
        }

        /// <summary>
        /// Takes effect only if it is set before initialization applies the overrides; setting it
        /// later changes nothing.
        /// </summary>
        public void SetFlagOverrides(IInstallerPhenotypeFlagOverrides overrides) {
            _flagOverrides = overrides;
        }

        /// <inheritdoc cref="IPhenotypeClient.GetFlags"/>
        public InstallerExperimentFlags.Types.Features GetFlags() {
            EnsureInitialized();
            return _flags.Features;
        }

        /// <summary>
        /// Perform any required initialization related to Phenotype library, such as loading
        /// flags snapshot from the local cache and/or (if necessary) downloading a new snapshot from the
        /// server.
        /// </summary>
        /// <param name="libraryDirectory">
        /// Path to the directory in which the Phenotype library will store its cache data. Must be
        /// private to our app's user. </param>
        public Task<PhenotypeInitializationResult> InitializeAsync(string libraryDirectory, string storageFilename,
            IMetricsRecorder metricsRecorder, TimeSpan timeout) {
            // This throws on a second call, before the recorder is replaced or any initialization
            // work starts.
            Check.True(_initializeCalled.CompareAndSet(false, true), $"Cannot initialize twice.");
            this._metricsRecorder = metricsRecorder;
            return InitializeInternalAsync(libraryDirectory, storageFilename, timeout);
        }

        /// <summary>
        /// If Phenotype is not yet initialized, throw an error.
        /// </summary>
        /// <param name="memberName">The name of the caller member function.</param>
        /// <exception cref="InvalidOperationException"></exception>
        private void EnsureInitialized([CallerMemberName] string memberName = "") {
            if (!_isInitialized) {
                _log.Error($"{memberName} called before initialization completed!");
                throw new System.InvalidOperationException(
                    "Phenotype library is not yet initialized. " +
                    "Call and await InitializeAsync first.");
            }
        }

        /// <summary>
        /// Perform any required initialization related to Phenotype library, such as loading
        /// flags snapshot from the local cache and/or (if necessary) downloading a new snapshot from the
        /// server.
        /// </summary>
        /// <param name="libraryDirectory">
        ///     Path to the directory in which the Phenotype library will store its cache data. Must be
        ///     private to the installer app.
        /// </param>
        /// <param name="storageFilename">
        ///     The cache file name. Must be also private to the installer app.
        /// </param>
        private async Task<PhenotypeInitializationResult> InitializeInternalAsync(
            string libraryDirectory, string storageFilename, TimeSpan timeout) {
            try {
                _log.Info($"Starting Phenotype library initialization.");
                // Kept in a field so the delegate passed to the native library stays reachable
                // while the library may call it.
                _eventCallback = OnPhenotypeEvent;
                var clientInfo = new BattlestarClientInfo() {
                    BattlestarClientType = BattlestarClientInfo.Types.BattlestarClientType.Installer,
                    BuildVersion = BuildTimeConstants.Version,
                };
                // Runs the blocking library call on the thread pool so the awaiting caller, such
                // as the UI thread, is not blocked.
                _flags = await Task.Run(() => _phenotypeLibrary.GetExperimentFlags(
                    libraryDirectory, storageFilename, clientInfo, _eventCallback, timeout));
                // Overrides are applied before _isInitialized is set, so GetFlags never returns
                // flags that lack them.
                _flagOverrides?.MaybeApplyFlagOverrides(_flags.Features);
                _isInitialized = true;
                _log.Info($"Phenotype library initialized.");
                // A zero server timestamp marks a default snapshot; in that case the token and
                // cookie are not pushed to metrics.
                if (_flags.ServerTimestampMs == 0) {
                    _log.Info($"Server snapshot sync failed. Using the default snapshot.");
                    return PhenotypeInitializationResult.FinishedDefaultSnapshot;
                }
                // With local overrides present, the flags no longer match the server state, so the
                // experiment token and cookie are not passed to metrics.
                if (_flagOverrides == null) {
                    SyncPhenotypeStateToMetrics();
                }
                return PhenotypeInitializationResult.FinishedFreshSnapshot;
            } catch (Exception e) {
                _log.Error($"Failed to initialize Phenotype flags: {e}");
                return PhenotypeInitializationResult.LibraryError;
            }
        }

        /// <summary>
        /// All metrics are logged via the Phenotype library. The phenotype library spawns a binary to handle
        /// all three responsibilities:
        /// - syncing flags
        /// - logging metrics
        /// - state management of the experimentation state.
        /// so state is managed separately on both ends - the Phenotype library, and the InstallerServices.
        /// For InstallerServices to record metrics we need to continuously make sure our state matches.
        /// </summary>
        private void SyncPhenotypeStateToMetrics() {
            //refresh the experiment token
            if (_flags.ExperimentToken != null && !_flags.ExperimentToken.IsEmpty) {
                // An empty token is skipped so that it never overwrites a token already held by
                // the recorder.
                _metricsRecorder.SetExperimentToken(_flags.ExperimentToken.ToByteArray());
            }

            // zwieback cookie may be null or empty. Metrics treat it as a no-op.
            if (!string.IsNullOrEmpty(_flags.ZwiebackCookie)) {
                _metricsRecorder.SetZwiebackCookie(_flags.ZwiebackCookie);
            }
        }

        /// <summary>
        /// Callback that receives events from the native library. This callback only handles the 
        /// events that are meant for logging via C# metrics.
        /// </summary>
        private void OnPhenotypeEvent(int eventCode, byte[] phenotypeDetailBytes) {
            var code = (BattlestarEventCode)eventCode;
            // Events without details are still logged, only with no detail payload.
            if (phenotypeDetailBytes == null) {
                _metricsRecorder.LogInstantEvent(code, recordDetails: null);
                return;
            }

            try {
                var phenotypeDetails = PhenotypeDetails.Parser.ParseFrom(phenotypeDetailBytes);
                _metricsRecorder.LogInstantEvent(code, new RecordDetails {
                    PhenotypeDetails = phenotypeDetails
                });
            }
            catch (Exception e) {
                _log.Error($"Failed to parse PhenotypeDetails for event code {code}: {e}");
                _metricsRecorder.LogInstantEvent(code, recordDetails: null);
            }
        }
    }
}
