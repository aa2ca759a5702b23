/*
 * Owns the chain of Google Update COM objects used for one app: the service object, an app bundle,
 * the app in that bundle and, optionally, one of the app's commands. Create builds the chain in
 * that order and releases whatever was built if any step fails, while Dispose releases it in
 * reverse. ReadUpdateState turns the app's current state into an OmahaUpdateState whose proceed
 * and cancel actions call back into this container. The three once-only flags make repeated
 * Proceed calls across polls start checkForUpdate, download and install at most once each. Execute
 * and ReadAppCommandState need the command object.
 */
using System;
using System.Runtime.InteropServices;
using GoogleUpdate3Lib;

namespace Google.Play.Games.OmahaInteg
{
    internal class OmahaContainer : IDisposable
    {
        /// <summary>
        /// The COM objects are held for the container's lifetime and released only in Dispose;
        /// _appCommandObject is null when no command name was given.
        /// </summary>
        private readonly IGoogleUpdate3Web _googleUpdate3Object;
        private readonly IAppBundleWeb _appBundleObject;
        private readonly IAppWeb _appObject;
        private readonly IAppCommandWeb _appCommandObject;
        /// <summary>
        /// Each flag is set before its COM call, so a call that throws is not retried by a later
        /// Proceed.
        /// </summary>
        private bool _checkForUpdateCalled;
        private bool _downloadCalled;
        private bool _installCalled;

        private OmahaContainer(
            IGoogleUpdate3Web googleUpdate3Object,
            IAppBundleWeb appBundleObject,
            IAppWeb appObject,
            IAppCommandWeb appCommandObject)
        {
            _googleUpdate3Object = googleUpdate3Object;
            _appBundleObject = appBundleObject;
            _appObject = appObject;
            _appCommandObject = appCommandObject;
        }

        /// <summary>
        /// Without a command name there is no command object, so Execute and ReadAppCommandState
        /// cannot be used on the result.
        /// </summary>
        internal static OmahaContainer CreateForInstalledApp(
            string omahaAppId,
            string commandName = null)
        {
            return Create(appBundleObject => appBundleObject.createInstalledApp(omahaAppId), commandName);
        }

        /// <summary>
        /// The app is created with the language fixed to "en" and with no command.
        /// </summary>
        internal static OmahaContainer CreateForApp(
            string omahaAppId,
            string brand,
            string ap)
        {
            return Create(
                appBundleObject => appBundleObject.createApp(
                    omahaAppId,
                    brand,
                    "en",
                    ap),
                null);
        }

        /// <summary>
        /// createAppObjectAction adds the app to the bundle, and the app is then read back from
        /// index 0, so the action is expected to add a single app.
        /// </summary>
        private static OmahaContainer Create(
            Action<IAppBundleWeb> createAppObjectAction,
            string commandName = null)
        {
            // These variables are declared outside the try so the catch can release whichever
            // objects were obtained before a failure.
            IGoogleUpdate3Web googleUpdate3Object = null;
            IAppBundleWeb appBundleObject = null;
            IAppWeb appObject = null;
            IAppCommandWeb appCommandObject = null;
            try
            {
                // UPDATER_SERVICE_TYPE names a managed stand-in for the updater where there is no COM.
                string standInType = Environment.GetEnvironmentVariable("UPDATER_SERVICE_TYPE");
                // When UPDATER_SERVICE_TYPE is set, Type.GetType with throwOnError true throws if
                // the named type cannot be loaded; otherwise the COM class with the given CLSID is
                // activated. An instance that does not implement IGoogleUpdate3Web fails the cast.
                googleUpdate3Object =
                    (IGoogleUpdate3Web)Activator.CreateInstance(!string.IsNullOrEmpty(standInType)
                        ? Type.GetType(standInType, true)
                        : Marshal.GetTypeFromCLSID(new Guid("8A1D4361-2C08-4700-A351-3EAA9CBFF5E4")));
                CheckNotNull(googleUpdate3Object, "Failed to connect to Google Update");
                // The call returns a plain object; assigning it through dynamic makes the runtime
                // convert it to the interface, throwing if that fails.
                appBundleObject = (dynamic)googleUpdate3Object.createAppBundleWeb();
                CheckNotNull(appBundleObject, "Failed to create App Bundle object");
                // The bundle is initialized before the app is created in it.
                appBundleObject.initialize();
                createAppObjectAction(appBundleObject);
                appObject = (dynamic)appBundleObject[0];
                CheckNotNull(appObject, "Failed to create App object");
                if (!string.IsNullOrEmpty(commandName))
                {
                    appCommandObject = (dynamic)appObject[commandName];
                    CheckNotNull(appCommandObject, "Failed to create App Command object");
                }

                return new OmahaContainer(
                    googleUpdate3Object,
                    appBundleObject,
                    appObject,
                    appCommandObject);
            }
            catch
            {
                // Objects are released in reverse order of creation, and throw rethrows the
                // original exception.
                ReleaseComObject(appCommandObject);
                ReleaseComObject(appObject);
                ReleaseComObject(appBundleObject);
                ReleaseComObject(googleUpdate3Object);
                throw;
            }
        }

        /// <summary>
        /// Status values outside OmahaUpdateStatus, for example 42, become Unknown. Only Init,
        /// UpdateAvailable and ReadyToInstall get a proceed action, and cancel is offered from Init
        /// through Downloading but not from DownloadComplete onward.
        /// </summary>
        internal OmahaUpdateState ReadUpdateState()
        {
            ICurrentState currentState = null;
            try
            {
                // The state object is released in finally, after every property has been copied
                // into the returned OmahaUpdateState.
                currentState = (dynamic)_appObject.currentState;
                int stateValue = currentState.stateValue;
                var updateStatus = Enum.IsDefined(typeof(OmahaUpdateStatus), stateValue)
                    ? (OmahaUpdateStatus)stateValue
                    : OmahaUpdateStatus.Unknown;
                Action proceedAction;
                switch (updateStatus)
                {
                    case OmahaUpdateStatus.Init:
                        proceedAction = CallCheckForUpdate;
                        break;
                    case OmahaUpdateStatus.UpdateAvailable:
                        proceedAction = CallDownload;
                        break;
                    case OmahaUpdateStatus.ReadyToInstall:
                        proceedAction = CallInstall;
                        break;
                    default:
                        proceedAction = null;
                        break;
                }

                Action cancelAction;
                switch (updateStatus)
                {
                    case OmahaUpdateStatus.Init:
                    case OmahaUpdateStatus.WaitingToCheckForUpdate:
                    case OmahaUpdateStatus.CheckingForUpdate:
                    case OmahaUpdateStatus.UpdateAvailable:
                    case OmahaUpdateStatus.WaitingToDownload:
                    case OmahaUpdateStatus.RetryingDownload:
                    case OmahaUpdateStatus.Downloading:
                        cancelAction = _appBundleObject.cancel;
                        break;
                    default:
                        cancelAction = null;
                        break;
                }

                // isCanceled is read only when the status is Error, because && skips it otherwise.
                return new OmahaUpdateState(
                    updateStatus,
                    proceedAction,
                    cancelAction,
                    currentState.availableVersion,
                    currentState.bytesDownloaded,
                    currentState.totalBytesToDownload,
                    currentState.downloadTimeRemainingMs,
                    currentState.installProgress,
                    currentState.installerResultCode,
                    currentState.completionMessage,
                    GetInformativeErrorCode(currentState.errorCode, currentState.extraCode1),
                    updateStatus == OmahaUpdateStatus.Error && currentState.isCanceled);
            }
            finally
            {
                ReleaseComObject(currentState);
            }
        }

        private void CallCheckForUpdate()
        {
            if (_checkForUpdateCalled)
            {
                return;
            }

            _checkForUpdateCalled = true;
            _appBundleObject.checkForUpdate();
        }

        /// <summary>
        /// Same once-only guard as CallCheckForUpdate, for the download step.
        /// </summary>
        private void CallDownload()
        {
            if (_downloadCalled)
            {
                return;
            }

            _downloadCalled = true;
            _appBundleObject.download();
        }

        /// <summary>
        /// Same once-only guard, for the install step.
        /// </summary>
        private void CallInstall()
        {
            if (_installCalled)
            {
                return;
            }

            _installCalled = true;
            _appBundleObject.install();
        }


        /// <summary>
        /// OmahaAppCommandStatus has uint as its underlying type, matching the uint read here;
        /// Enum.IsDefined needs this match because it throws when the types differ.
        /// </summary>
        internal OmahaAppCommandState ReadAppCommandState()
        {
            uint appCommandStatus = _appCommandObject.status;
            var status = Enum.IsDefined(typeof(OmahaAppCommandStatus), appCommandStatus)
                ? (OmahaAppCommandStatus)appCommandStatus
                : OmahaAppCommandStatus.Unknown;
            return new OmahaAppCommandState(status, _appCommandObject.exitCode, null);
        }

        /// <summary>
        /// Type.Missing fills the six unused optional parameters so they are passed as omitted.
        /// </summary>
        internal void Execute(object arg1, object arg2, object arg3)
        {
            _appCommandObject.execute(arg1, arg2, arg3,
                Type.Missing, Type.Missing, Type.Missing,
                Type.Missing, Type.Missing, Type.Missing);
        }

        public void Dispose()
        {
            ReleaseComObject(_appCommandObject);
            ReleaseComObject(_appObject);
            ReleaseComObject(_appBundleObject);
            ReleaseComObject(_googleUpdate3Object);
        }

        /// <summary>
        /// IsComObject skips managed objects, such as one created from UPDATER_SERVICE_TYPE, which
        /// Marshal.ReleaseComObject would reject with an exception.
        /// </summary>
        private static void ReleaseComObject(object o)
        {
            if (o != null && Marshal.IsComObject(o))
            {
                Marshal.ReleaseComObject(o);
            }
        }

        private static void CheckNotNull(object o, string messageIfNull)
        {
            if (o == null)
            {
                throw new InvalidOperationException(messageIfNull);
            }
        }

        /// <summary>
        /// extraCode replaces errorCode only when errorCode is between 100 and 599 inclusive and
        /// extraCode is non-zero: 404 with 7 gives 7, 404 with 0 gives 404, and 50 with 7 gives 50.
        /// </summary>
        private static int GetInformativeErrorCode(int errorCode, int extraCode)
        {
            return (errorCode >= 100) && (errorCode <= 599) && (extraCode != 0) ? extraCode : errorCode;
        }
    }
}
