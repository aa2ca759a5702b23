using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using Google.Draroro.Utils;
using Google.Draroro.Utils.SystemNative;
using Google.Play.Games.CrashReport;
using Google.Play.Games.Logging;

namespace Google.Play.Games.BrandedInstaller.Lib.Crash
{
    /// <summary>
    /// Loads the crash reporting library from the workspace folder and registers the crashpad
    /// handler kept there. Crashes are forwarded only after registration succeeds. Dispose unloads
    /// the library and kills that handler process.
    /// </summary>
    public class CrashMonitor : ICrashMonitor
    {
        /// <summary>
        /// Dispose also derives the process name from it.
        /// </summary>
        private const string CrashpadHandlerFileName = FileNames.CrashpadHandlerExeName;
        private const string CrashProductSubType = "B2i2";
        private const string CrashLogFileName = "InstallerCrashReporting.log";
        private static readonly Logger _log = Logger.ForEnclosingType();
        /// <summary>
        /// Bounds how long Dispose blocks after killing the handler: 1 s, passed on as 1000 ms.
        /// </summary>
        private static readonly TimeSpan _crashpadHandlerKillWaitTime = TimeSpan.FromSeconds(1);
        private readonly IInstallerEnvironment _installerEnvironment;

        private string _workspaceFolder;
        private IntPtr _crashReportLibHModule = IntPtr.Zero;
        private bool _monitoring;
        private readonly ICrashReporter _crashReporter;
        private readonly IKernel32NativeMethods _kernel32NativeMethods;

        public CrashMonitor(ICrashReporter crashReporter, IInstallerEnvironment installerEnvironment,
                            IKernel32NativeMethods kernel32NativeMethods)
        {
            _installerEnvironment = installerEnvironment;
            _crashReporter = Require.NotNull(crashReporter);
            _kernel32NativeMethods = kernel32NativeMethods;
        }

        /// <summary>
        /// Failures here are logged, not thrown, except Register exceptions other than
        /// InvalidOperationException. On any failure _monitoring stays false.
        /// </summary>
        public void Initialize(string workspaceFolder)
        {
            _workspaceFolder = workspaceFolder;

            // Load the C# CrashReporting code.  This has to be done before calling Register
            // Or Record
            try
            {
                // A missing DLL leaves monitoring off; later crash reports are only written to the
                // log.
                string libPath = Path.Combine(workspaceFolder, _crashReporter.CrashReportingDll);
                if (!File.Exists(libPath))
                {
                    _log.Error(FormattableString.Invariant(
                        $"{_crashReporter.CrashReportingDll} not found, cannot monitor crash"));
                    return;
                }

                // Kept so Dispose can free it. It stays zero when loading is skipped or throws.
                _crashReportLibHModule = _kernel32NativeMethods.LoadLibrary(libPath);
            }
            catch (Exception e)
            {
                _log.Error(FormattableString.Invariant(
                    $"Failed loading {_crashReporter.CrashReportingDll}, cannot monitor crash. {e}"));
                return;
            }

            try
            {
                // The handler path is in the same workspace folder. No extra annotations or
                // attachments are passed.
                string pipename = _crashReporter.Register(Path.Combine(workspaceFolder, CrashpadHandlerFileName),
                    _installerEnvironment.ProductNameForPaths,
                    BuildTimeConstants.Version,
                    new Dictionary<string, string>(),
                    new List<string>(), CrashProductSubType,
                    CrashLogFileName);
                _log.Info(FormattableString.Invariant($"Pipename is {pipename}"));
                // Set only after Register returns, so ReportCrash and SimulateCrash never reach
                // the reporter before registration.
                _monitoring = true;
            }
            catch (InvalidOperationException e)
            {
                _log.Error(FormattableString.Invariant(
                    $"Cannot register crash reporter: {e}"));
            }
        }

        /// <summary>
        /// Before a successful Initialize, the crash goes only to the log and is never recorded.
        /// </summary>
        public void ReportCrash(Exception e)
        {
            // Currently cannot do anything until crash monitoring has been initialized
            if (!_monitoring)
            {
                _log.Error(FormattableString.Invariant(
                    $"Crash happened before crashes were monitored: {e:full}"));
                return;
            }

            _crashReporter.RecordCrash(e);
        }

        /// <summary>
        /// Same guard as ReportCrash: without monitoring, the simulated crash is only logged.
        /// </summary>
        public void SimulateCrash(string comments, Exception e)
        {
            // Currently cannot do anything until crash monitoring has been initialized
            if (!_monitoring)
            {
                _log.Error(FormattableString.Invariant(
                    $"Crash happened before crashes were monitored: {e:full}"));
                return;
            }

            _crashReporter.RecordSimulatedCrash(comments, e);
        }

        public void Dispose()
        {
            // The swap means a second or concurrent Dispose sees zero and returns, so one load is
            // freed only once.
            IntPtr hModule = Interlocked.Exchange(ref _crashReportLibHModule, IntPtr.Zero);

            // Shouldn't have been loaded at all
            if (hModule == IntPtr.Zero)
            {
                return;
            }

            try
            {
                // Multiple FreeLibrary calls may be required if other code has called LoadLibrary for this module.
                // For instance Breakpad handler calls in the C# Crash lib, and DotNet PInvokeStubForCalliExecutor 
                while (_kernel32NativeMethods.FreeLibrary(hModule))
                {
                }
            }
            catch (Exception e)
            {
                _log.Warn(FormattableString.Invariant(
                    $"Error freeing {_crashReporter.CrashReportingDll}; workspace cleanup may fail. {e}"));
                return;
            }

            // Workspace cleanup sometimes fails because crashReporter is holding files open.
            // Kernel32NativeMethods.FreeLibrary is not sufficient to resolve the issue.
            // Kill the process manually.
            if (string.IsNullOrEmpty(_workspaceFolder))
            {
                return;
            }

            // GetProcessesByName takes the name without ".exe", here "crashpad_handler".
            string processName = Path.GetFileNameWithoutExtension(CrashpadHandlerFileName);
            Process[] processes;
            try
            {
                processes = Process.GetProcessesByName(processName);
            }
            catch (Exception e)
            {
                _log.Warn(FormattableString.Invariant(
                    $"Error finding {CrashpadHandlerFileName} to kill; workspace cleanup may fail. {e}"));
                return;
            }

            // Only the handler started from this workspace is killed. Processes of the same name
            // running from other folders are left alone.
            string crashpadHandlerPath = Path.Combine(_workspaceFolder, CrashpadHandlerFileName);
            foreach (Process process in processes)
            {
                using var disposedProcess = process;
                string filePath;
                try
                {
                    // MainModule may be null. The path is then null and never matches.
                    filePath = process.MainModule?.FileName;
                }
                catch
                {
                    // We are likely in an elevated execution and have no permission to get the process information
                    // but we know the process exists anyway because we got in it from GetProcessesByName, keep it jolly.
                    continue;
                }

                // Ordinal, case-sensitive comparison: a path spelled with different casing does
                // not match.
                if (filePath != crashpadHandlerPath)
                {
                    continue;
                }

                try
                {
                    // Each process has its own try, so one failed kill does not stop the others.
                    if (!process.HasExited)
                    {
                        process.Kill();
                        // Gives the process time to release its files before workspace cleanup.
                        // The wait result is not checked.
                        process.WaitForExit((int)_crashpadHandlerKillWaitTime.TotalMilliseconds);
                    }
                }
                catch (Exception e)
                {
                    _log.Warn(FormattableString.Invariant(
                        $"Error killing {CrashpadHandlerFileName}; workspace cleanup may fail. {e}"));
                }
            }
        }
    }
}
