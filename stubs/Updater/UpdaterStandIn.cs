// Stand-in for the machine-wide updater service (an outside program reached through COM on Windows).
// COM activation does not exist under Mono: OmahaContainer creates this class instead when the setting
// UPDATER_SERVICE_TYPE names it ("UpdaterStandIn.UpdaterService, UpdaterStandIn"). It implements the
// interfaces of GoogleUpdate3Lib/interfaces.cs (compiled against stubs/UpdaterInterfaces, bound to the
// real library at run time) and moves one app through check, download (with byte counts and time left),
// install and completion, or into an error:
//   UPDATER_STANDIN_ROOT        folder that "installed" apps go to (default: the temp folder)
//   UPDATER_STANDIN_ERROR_CODE  when set, the download ends in the error state with this code (decimal)
// Each state lasts longer than the installer's 200 ms poll, so that every one of them is seen. The
// "installed" app is <root>/<app id>/launch.exe, a text file that records the brand and ap it was given;
// on completion its quoted path is written as the app's InstallerSuccessLaunchCmdLine value under the
// updater's ClientState key.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using GoogleUpdate3Lib;
using Microsoft.Win32;

namespace UpdaterStandIn
{
    public class UpdaterService : IGoogleUpdate3Web
    {
        public object createAppBundleWeb() => new AppBundle();
    }

    public class AppBundle : IAppBundleWeb
    {
        private readonly List<App> _apps = new List<App>();
        private bool _initialized;

        public object this[int index] => _apps[index];

        public void initialize() => _initialized = true;

        public void createApp(string app_guid, string brand_code, string language, string ap)
        {
            if (!_initialized)
            {
                throw new InvalidOperationException("initialize must be called first");
            }

            _apps.Add(new App(app_guid, brand_code, ap));
        }

        public void createInstalledApp(string app_id) => createApp(app_id, null, null, null);

        public void checkForUpdate() => _apps.ForEach(app => app.CheckForUpdate());

        public void download() => _apps.ForEach(app => app.Download());

        public void install() => _apps.ForEach(app => app.Install());

        public void cancel() => _apps.ForEach(app => app.Cancel());
    }

    public class App : IAppWeb
    {
        private const uint TotalBytes = 64 * 1024 * 1024;
        private const int Steps = 8;
        private static readonly TimeSpan StepTime = TimeSpan.FromMilliseconds(250);

        private readonly string _appId;
        private readonly string _brand;
        private readonly string _ap;
        private readonly object _mutex = new object();
        private readonly CancellationTokenSource _cancel = new CancellationTokenSource();
        private State _state = new State { stateValue = 1 };

        public App(string appId, string brand, string ap)
        {
            _appId = appId;
            _brand = brand;
            _ap = ap;
        }

        public object this[string command_id] =>
            throw new NotSupportedException("The stand-in updater has no app commands");

        public object currentState
        {
            get
            {
                lock (_mutex)
                {
                    return _state.Copy();
                }
            }
        }

        internal void CheckForUpdate() => Run(async token =>
        {
            Set(new State { stateValue = 3 });
            await Task.Delay(StepTime, token);
            Set(new State { stateValue = 4, availableVersion = "1.0.0.0" });
        });

        internal void Download() => Run(async token =>
        {
            Set(new State { stateValue = 5 });
            await Task.Delay(StepTime, token);
            for (int step = 0; step <= Steps; step++)
            {
                Set(new State
                {
                    stateValue = 7,
                    bytesDownloaded = TotalBytes / Steps * (uint)step,
                    totalBytesToDownload = TotalBytes,
                    downloadTimeRemainingMs = (int)StepTime.TotalMilliseconds * (Steps - step)
                });
                await Task.Delay(StepTime, token);
            }

            if (int.TryParse(Environment.GetEnvironmentVariable("UPDATER_STANDIN_ERROR_CODE"), out int errorCode))
            {
                Set(new State { stateValue = 17, errorCode = errorCode, completionMessage = "Download failed" });
                return;
            }

            Set(new State { stateValue = 8 });
            await Task.Delay(StepTime, token);
            Set(new State { stateValue = 11 });
        });

        internal void Install() => Run(async token =>
        {
            Set(new State { stateValue = 12 });
            await Task.Delay(StepTime, token);
            for (int progress = 0; progress <= 100; progress += 25)
            {
                Set(new State { stateValue = 13, installProgress = progress });
                await Task.Delay(StepTime, token);
            }

            string folder = Path.Combine(
                Environment.GetEnvironmentVariable("UPDATER_STANDIN_ROOT") ?? Path.GetTempPath(), _appId);
            string launchFile = Path.Combine(folder, "launch.exe");
            Directory.CreateDirectory(folder);
            File.WriteAllText(launchFile, $"brand={_brand}\nap={_ap}\n");
            using (var hklm = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
            using (var clientState = hklm.CreateSubKey("SOFTWARE\\WOW6432Node\\Google\\Update\\ClientState\\" + _appId))
            {
                clientState.SetValue("InstallerSuccessLaunchCmdLine", $"\"{launchFile}\"");
            }

            Set(new State { stateValue = 14, installProgress = 100, completionMessage = "Installed" });
        });

        internal void Cancel()
        {
            _cancel.Cancel();
            Set(new State { stateValue = 17, isCanceled = true, errorCode = unchecked((int)0x80004004) });
        }

        private void Run(Func<CancellationToken, Task> steps)
        {
            Task.Run(() => steps(_cancel.Token)).ContinueWith(task =>
            {
                if (task.IsFaulted)
                {
                    Set(new State { stateValue = 17, errorCode = task.Exception.InnerException.HResult,
                        completionMessage = task.Exception.InnerException.Message });
                }
            });
        }

        private void Set(State state)
        {
            lock (_mutex)
            {
                // A canceled app stays in its error state.
                if (_state.isCanceled)
                {
                    return;
                }

                _state = state;
            }
        }
    }

    public class State : ICurrentState
    {
        public int stateValue { get; set; }
        public string availableVersion { get; set; } = "";
        public uint bytesDownloaded { get; set; }
        public uint totalBytesToDownload { get; set; }
        public int downloadTimeRemainingMs { get; set; } = -1;
        public int installProgress { get; set; } = -1;
        public bool isCanceled { get; set; }
        public int errorCode { get; set; }
        public int extraCode1 { get; set; }
        public string completionMessage { get; set; } = "";
        public int installerResultCode { get; set; }

        internal State Copy() => (State)MemberwiseClone();
    }
}
