using Google.Draroro.Utils;
using Google.Play.Games.Logging;
using Google.Protobuf;
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Google.Draroro.Metrics
{
    /// <summary>
    /// Recorder handles the logs from client and sends them to our logs base for table upload.
    /// </summary>
    public class Recorder : IRecorder, IDisposable
    {
        private static readonly Logger _log = Logger.ForEnclosingType();

        /// <summary>
        /// The state moves only forward, from not yet initialized to initialized to shut down.
        /// Every public entry point checks it before calling into the native library.
        /// </summary>
        private const int RecorderNotYetInitialized = 0;
        private const int RecorderInitialized = 1;
        private const int RecorderShutDown = 2;

        /// <summary>
        /// Holding this handle keeps the native library loaded for the whole life of the recorder.
        /// ShutdownRecorder swaps it to zero atomically, so the library is freed at most once even
        /// if shutdown runs twice.
        /// </summary>
        private IntPtr _recorderLibHModule; // handle to recorder_delegate_lib.dll, required to keep it loaded.
        private AtomicInteger _initializationState;

        /// <summary>
        /// Constructor with all parameters specified; this is here as a backup function;
        /// ideally the other constructors will be used.
        /// </summary>
        /// <param name="dllDirectory">File location of the recorder DLL</param>
        /// <param name="logSource">Identification for the type of game</param>
        /// <param name="clientInfo">Identifying information about the client/service</param>
        /// <param name="initialSessionInvariants">Values that will be logged in the first LogBatch</param>
        public Recorder(string dllDirectory, int logSource, Shared.V1.BattlestarClientInfo clientInfo, SessionInvariants initialSessionInvariants)
        {
            // The state is set before anything else, so every early return below leaves the
            // recorder not yet initialized. Each later call then logs an error instead of reaching
            // into a library that was never loaded.
            _initializationState.Value = RecorderNotYetInitialized;

            string dllFile = Path.Combine(dllDirectory, MetricsRecorderInterop.RecorderDllName);
            if (!File.Exists(dllFile))
            {
                // If we didn't find the DLL in the given directory, see if it's just alongside Google.Draroro.Metrics.dll
                dllFile = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), MetricsRecorderInterop.RecorderDllName);
                // The directory passed in is tried first, then the directory of the executing
                // assembly. If neither holds the library, construction still succeeds but the
                // recorder stays uninitialized.
                if (!File.Exists(dllFile))
                {
                    _log.Error($"Couldn't find Metrics Recorder DLL, initialization failed.");
                    return;
                }
            }

            // Now we know there's a dll, even before we've initialized it.
            if (logSource == 0)
            {
                // A zero log source is logged but not rejected, so initialization goes ahead with
                // it.
                _log.Error($"Attempting to create Metrics Recorder without specifying LogSource.");
            }

            try
            {
                // The library is loaded explicitly before the first interop call. This lets the
                // interop layer resolve it from the path chosen above.
                _recorderLibHModule = Google.Draroro.Utils.SystemNative.Kernel32NativeMethods.LoadLibrary(dllFile);
                _log.Debug($"Recorder library loaded; HModule={_recorderLibHModule.ToInt64():X}");

                _log.Debug($"Initializing Log Source: {logSource} and BattestarClientInfo: {clientInfo}");
                var clientInfoProto = clientInfo.ToByteArray();
                // The client info is handed over as serialized protobuf bytes together with their
                // length.
                InitializeNativeRecorder(logSource, clientInfoProto);

                // This merge runs while the state is still not initialized. If it throws,
                // MergeSessionInvariants reports a startup failure but swallows the exception, so
                // the recorder is still marked initialized on the next line.
                MergeSessionInvariants(initialSessionInvariants);
                // The state changes only after every native call above has returned without
                // throwing. Any exception leaves the recorder unusable and only logs it.
                _initializationState.Value = RecorderInitialized;
            }
            catch (Exception ex)
            {
                _log.Error($"Failed to initialize metric recorder: {ex:full}");
            }
        }

        /// <summary>
        /// Constructor with the top few parameters identified, and the rest of the constructor's
        /// values assumed to be reasonable defaults.
        /// </summary>
        /// <param name="dllDirectory">File location of the recorder DLL</param>
        /// <param name="logSource">Identification for the type of game</param>
        /// <param name="appDataVolume">Volume where the client application files are located</param>
        /// <param name="releaseVersion">Version of the client</param>
        /// <param name="releaseChannel">Type of release the client is</param>
        /// <param name="windowsVersion">OS version the client is running on</param>
        public Recorder(
            string dllDirectory,
            int logSource,
            string appDataVolume,
            string releaseVersion = null,
            ReleaseChannel releaseChannel = ReleaseChannel.Unknown,
            Version windowsVersion = null
       ) : this(dllDirectory,
                logSource,
                CreateBattlestarClientInfo(releaseVersion),
                CreateInitialSessionInvariants(
                   appDataVolume, releaseVersion, releaseChannel, windowsVersion
               )
          ) { }

        /// <summary>
        /// Mono binds a P/Invoke when it compiles the calling method, which for the constructor is
        /// before LoadLibrary has run; this call sits in its own method so it binds afterwards.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void InitializeNativeRecorder(int logSource, byte[] clientInfoProto)
        {
            MetricsRecorderInterop.InitializeRecorder(logSource, clientInfoProto, clientInfoProto.Length);
        }

        #region Utility functions to help set up SessionStart

        private static Shared.V1.BattlestarClientInfo CreateBattlestarClientInfo(string releaseVersion)
        {
            return new Shared.V1.BattlestarClientInfo()
            {
                BuildVersion = releaseVersion,
                BattlestarClientType = Shared.V1.BattlestarClientInfo.Types.BattlestarClientType.Service
            };
        }

        // If anything fails while collecting the values, empty invariants are returned.
        private static SessionInvariants CreateInitialSessionInvariants(
            string appDataVolume, string releaseVersion, ReleaseChannel releaseChannel, Version windowsVersion)
        {
            // Hardware queries can throw. If any of them does, all the invariants collected so far
            // are dropped and an empty message is returned, so construction never fails because of
            // it.
            try
            {
                return new SessionInvariants
                {
                    Release = (releaseVersion == null) ? new ReleaseInvariants() : new ReleaseInvariants
                    {
                        AppVersion = releaseVersion,
                        ReleaseChannel = releaseChannel,
                    },
                    Os = (windowsVersion == null) ? new OSInvariants() : new OSInvariants
                    {
                        OsVersion = windowsVersion.ToString(2),
                        OsBuild = GetOsBuild(windowsVersion),
                    },
                    Cpu = GetCpuInvariants(),
                    Gpu = GetGpuInvariants(),
                    Disk = GetDiskInvariants(appDataVolume),
                    Memory = GetMemoryInvariants(),
                    Motherboard = GetMotherboardInvariants(),
                };
            }
            catch (Exception ex)
            {
                _log.Error($"Failed to create initial session invariants on startup: {ex:full}");
            }
            return new SessionInvariants();
        }

        private static string GetOsBuild(Version windowsVersion)
        {
            // The invariant culture keeps the digits free of locale formatting. For
            // 10.0.19045.3086 the result is "19045.3086".
            return windowsVersion.Build.ToString(System.Globalization.CultureInfo.InvariantCulture) + "." +
                   windowsVersion.Revision.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        private static CPUInvariants GetCpuInvariants()
        {
            // Only the first CPU reported is used. Every missing field falls back to an empty
            // string or zero.
            var cpu = HardwareInfo.Retriever.GetCpuEntriesFromWmi().FirstOrDefault();
            return new CPUInvariants()
            {
                CpuManufacturer = cpu.CpuManufacturer ?? "",
                CpuVersion = cpu.CpuVersion ?? "",
                NumCores = (int)(cpu.NumCores ?? 0u),
                NumLogicalProcessors = (int)(cpu.NumLogicalProcessors ?? 0u),
                ThreadCount = (int)(cpu.NumLogicalProcessors ?? 0u),
                InitialClockSpeedMhz = (int)(cpu.CurrentClockSpeedMhz ?? 0u),
                MaxClockSpeedMhz = (int)(cpu.MaxClockSpeedMhz ?? 0u),
            };
        }

        private static GPUInvariants GetGpuInvariants()
        {
            var gpus = HardwareInfo.Retriever.GetGpuEntriesFromWmi().ToList();
            // Both zero GPUs and several GPUs give empty invariants, so details are sent only when
            // exactly one adapter is reported.
            if (gpus.Count != 1)
            {
                return new GPUInvariants();
            }
            HardwareInfo.GpuEntry firstGpu = gpus[0];

            return new GPUInvariants()
            {
                GpuName = firstGpu.Name ?? "",
                GpuDriverVersion = firstGpu.DriverVersion ?? "",
                GpuAdapterRamBytes = firstGpu.AdapterRamBytes ?? 0u,
                GpuManufacturer = firstGpu.Manufacturer ?? "",
            };
        }

        private static DiskInvariants GetDiskInvariants(string appDataVolume)
        {
            // The disk is picked by whether its drive letters contain the app data volume. If
            // nothing matches, the first-or-default entry supplies the fallbacks below.
            var disk = HardwareInfo.Retriever.GetDiskEntriesFromWmi()
               .FirstOrDefault(diskEntry => diskEntry.DriveLetters.Contains(appDataVolume));
            return new DiskInvariants
            {
                DiskSizeBytes = (long)(disk.DiskSizeBytes ?? 0u),
                InterfaceType = Utils.ConvertToDiskInterfaceType(disk.Bus),
                MediaType = Utils.ConvertToMediaType(disk.Media)
            };
        }

        private static MemoryInvariants GetMemoryInvariants()
        {
            var memories = HardwareInfo.Retriever.GetMemoryEntriesFromWmi().ToList();
            var pageFileInfo = HardwareInfo.Retriever.GetPageFileState();
            return new MemoryInvariants
            {
                PartNum = memories.FirstOrDefault().PartNumber ?? "",
                ClockSpeed = (int)(memories.FirstOrDefault().ConfiguredClockSpeed ?? 0u),
                MemorySizeBytes = memories.Sum(memory => (long)(memory.CapacityBytes ?? 0u)),
                SystemManagedPageFile = pageFileInfo.IsAutomaticManagedPageFile,
            };
        }

        private static MotherboardInvariants GetMotherboardInvariants()
        {
            var motherboard = HardwareInfo.Retriever.GetMotherboardEntryFromWmi();
            return new MotherboardInvariants()
            {
                Manufacturer = motherboard.Manufacturer ?? "",
                Product = motherboard.Product ?? ""
            };
        }

        #endregion // Functions for computing the parameters for SessionStart

        #region IRecorder functions

        /// <summary>
        /// Given the values we got at creation (and any we may have merged since then),
        /// get the invariants that will/would be sent with the next sent log batch.
        /// </summary>
        public SessionInvariants GetSessionInvariants()
        {
            try
            {
                // The first call, with no buffer, returns the required size. The second call fills
                // a buffer of exactly that size.
                var requiredSize = MetricsRecorderInterop.GetSessionInvariants(null, 0);
                var proto = new byte[requiredSize];
                MetricsRecorderInterop.GetSessionInvariants(proto, proto.Length);
                // A buffer left entirely zero is taken to mean the library wrote nothing, and an
                // empty message is returned. An exception, on the other hand, returns null, so
                // callers must handle both.
                if (ByteArrayIsAllZeros(proto))
                {
                    _log.Error($"GetSessionInvariants buffer not populated by recorder library,", $"expected {proto.Length} bytes");
                    return new SessionInvariants();
                }
                return SessionInvariants.Parser.ParseFrom(proto);
            }
            catch (Exception ex)
            {
                _log.Error($"Encountered exception during GetSessionInvariants, {ex}");
            }
            return null;
        }

        /// <summary>
        /// Merge the given values with whatever we have already (except where a new value overrides the old).
        /// </summary>
        /// <param name="sessionInvariants">The values to merge in.</param>
        public void MergeSessionInvariants(SessionInvariants sessionInvariants)
        {
            try
            {
                // This call does not check the state, because the constructor uses it before the
                // recorder is marked initialized.
                var proto = sessionInvariants.ToByteArray();
                if (!MetricsRecorderInterop.MergeSessionInvariants(proto, proto.Length))
                {
                    _log.Error($"merge_session_invariants failed");
                }
            }
            catch (Exception ex)
            {
                // The state only chooses the wording of the log message. The failure is swallowed
                // in both cases.
                if (_initializationState.Value == RecorderNotYetInitialized)
                {
                    // We may be calling this during recorder initialization (see constructor above),
                    // in which case the handle may not yet be initialized so we can't call the DLL.
                    _log.Error($"Failed to merge session invariants on startup: {ex:full}");
                }
                else
                {
                    _log.Error($"Failed to merge session invariants: {ex:full}");
                }
            }
        }

        /// <summary>
        /// Sets the zwieback cookie to use in the next battlestar logs. Unlike
        /// the other setters, this method only needs to be called once, as the
        /// zwieback cookie will be used for all subsequent requests after the first.
        /// However, each successful log request may optionally return a new zwieback
        /// cookie, which should also then be passed to this method.
        /// </summary>
        /// <param name="cookie">The new zwieback cookie.</param>
        public void SetZwiebackCookie(string cookie)
        {
            if (_initializationState.Value == RecorderInitialized)
            {
                try
                {
                    MetricsRecorderInterop.SetZwiebackCookie(cookie);
                }
                catch (Exception e)
                {
                    _log.Error($"Failed to set zwieback cookie, {e}");
                }
            }
            else
            {
                WriteMetricsInitializationError("Failed to call SetZwiebackCookie");
            }
        }

        /// <summary>
        /// Sets the experiment token from Phenotype to use in the next battlestar logs. This
        /// method only needs to be called once, as the experiment token will be used for all
        /// subsequent requests after the first call. Once a new experiment token has been returned,
        /// it should also then be passed to this method (and not the other way around, which
        /// would be a bug).
        /// </summary>
        /// <param name="experimentTokenByteArray">The byte array of the serialized experiment token proto.</param>
        public void SetExperimentToken(byte[] experimentTokenByteArray)
        {
            if (_initializationState.Value == RecorderInitialized)
            {
                try
                {
                    MetricsRecorderInterop.SetExperimentToken(experimentTokenByteArray, experimentTokenByteArray.Length);
                }
                catch (Exception e)
                {
                    _log.Error($"Failed to set experiment token, {e}");
                }
            }
            else
            {
                WriteMetricsInitializationError("Failed to call SetExperimentToken");
            }
        }

        /// <summary>
        /// Clears the experiment token, thus no longer sending it with future battlestar logs.
        /// </summary>
        public void ClearExperimentToken()
        {
            if (_initializationState.Value == RecorderInitialized)
            {
                try
                {
                    MetricsRecorderInterop.ClearExperimentToken();
                }
                catch (Exception e)
                {
                    _log.Error($"Failed to clear experiment token, {e}");
                }
            }
            else
            {
                WriteMetricsInitializationError("Failed to call ClearExperimentToken");
            }
        }

        /// <summary>
        /// Sets the auth token to use in the next battlestar logs. Unlike
        /// the other setters, this method only needs to be called once, as the
        /// auth token will be used for all subsequent requests after the first.
        /// However, it may optionally be called more than once, to set the auth
        /// token explicitly for all future log requests.
        /// </summary>
        /// <param name="authToken">The new auth token.</param>
        public void SetAuthToken(string authToken)
        {
            if (_initializationState.Value == RecorderInitialized)
            {
                try
                {
                    MetricsRecorderInterop.SetOauthToken(authToken);
                }
                catch (Exception e)
                {
                    _log.Error($"Failed to set auth token, {e}");
                }
            }
            else
            {
                WriteMetricsInitializationError("Failed to call SetAuthToken");
            }
        }

        /// <summary>
        /// Sends a notification to the recorder that an event has occurred.
        /// </summary>
        /// <param name="eventCode">Event to log.</param>
        /// <param name="recordDetails">The function will use the first entry, as it can only handle 0 or 1 per the interop function.</param>
        public void LogInstantEvent(BattlestarEventCode eventCode, RecordDetails recordDetails = null)
        {
            if (_initializationState.Value == RecorderInitialized)
            {
                try
                {
                    // An empty details message, one with size 0, is sent through the plain event
                    // call rather than as a zero-length buffer.
                    if (recordDetails is object && recordDetails.CalculateSize() > 0)
                    {
                        var details = new byte[recordDetails.CalculateSize()];
                        // The buffer is sized exactly with CalculateSize before the message is
                        // written into it, so the length passed over matches the serialized bytes.
                        recordDetails.WriteTo(new Google.Protobuf.CodedOutputStream(details));
                        MetricsRecorderInterop.AddInstantEventWithSerializedDetails((int)eventCode, details, details.Length);
                    }
                    else
                    {
                        MetricsRecorderInterop.AddInstantEvent((int)eventCode);
                    }
                }
                catch (Exception ex)
                {
                    _log.Error($"Failed to log instant event {eventCode} with details {recordDetails}, {ex}");
                }
            }
            else
            {
                WriteMetricsInitializationError($"Failed to call LogInstantEvent for event {eventCode} with details {recordDetails}");
            }
        }

        /// <summary>
        /// Sends a notification to the recorder that an event has occurred.
        /// </summary>
        /// <param name="eventCode">Event to log.</param>
        /// <param name="packageName">package name associated with the event.</param>
        public void LogInstantEvent(BattlestarEventCode eventCode, string packageName)
        {
            if (_initializationState.Value == RecorderInitialized)
            {
                try
                {
                    // Both null and empty package names fall back to the event call without a
                    // package name.
                    if (string.IsNullOrEmpty(packageName))
                    {
                        MetricsRecorderInterop.AddInstantEvent((int)eventCode);
                    }
                    else
                    {
                        MetricsRecorderInterop.AddInstantEventWithPackageName((int)eventCode, packageName);
                    }
                }
                catch (Exception ex)
                {
                    _log.Error($"Failed to log instant event {eventCode} with package name {packageName}, {ex}");
                }
            }
            else
            {
                WriteMetricsInitializationError($"Failed to call LogInstantEvent for event {eventCode} with package name {packageName}");
            }
        }

        /// <summary>
        /// Sends a notification to the recorder that an event has occurred.
        /// </summary>
        /// <param name="eventCode">Event to log.</param>
        /// <param name="descriptorValue">Value for the descriptor value event detail (e.g. the image codec ID)</param>
        /// <param name="recordDetails">The field recordDetails.EventDescriptor should not be set.</param>
        public void LogInstantEventWithDescriptor(BattlestarEventCode eventCode, long descriptorValue, RecordDetails recordDetails = null)
        {
            if (_initializationState.Value == RecorderInitialized)
            {
                try
                {
                    if (recordDetails is object && recordDetails.CalculateSize() > 0)
                    {
                        var details = new byte[recordDetails.CalculateSize()];
                        recordDetails.WriteTo(new Google.Protobuf.CodedOutputStream(details));
                        MetricsRecorderInterop.AddInstantEventWithDescriptorAndSerializedDetails((int)eventCode, descriptorValue, details, details.Length);
                    }
                    else
                    {
                        MetricsRecorderInterop.AddInstantEventWithDescriptor((int)eventCode, descriptorValue);
                    }
                }
                catch (Exception ex)
                {
                    _log.Error($"Failed to log instant event {eventCode}", $"with descriptor {descriptorValue} and details {recordDetails}, {ex}");
                }
            }
            else
            {
                WriteMetricsInitializationError($"Failed to call LogInstantEventWithDescriptor for event {eventCode} with descriptor " +
                        $"{descriptorValue} and details {recordDetails}");
            }
        }

        /// <summary>
        /// Sends a notification to the recorder that an event has occurred.
        /// </summary>
        /// <param name="eventCode">Event to log.</param>
        /// <param name="descriptorValue">Value for the descriptor value event detail (e.g. the image codec ID)</param>
        /// <param name="packageName">package name associated with the event</param>
        public void LogInstantEventWithDescriptor(BattlestarEventCode eventCode, long descriptorValue, string packageName)
        {
            if (_initializationState.Value == RecorderInitialized)
            {
                try
                {
                    if (string.IsNullOrEmpty(packageName))
                    {
                        MetricsRecorderInterop.AddInstantEventWithDescriptor((int)eventCode, descriptorValue);
                    }
                    else
                    {
                        MetricsRecorderInterop.AddInstantEventWithDescriptorAndPackageName((int)eventCode, descriptorValue, packageName);
                    }
                }
                catch (Exception ex)
                {
                    _log.Error($"Failed to log instant event {eventCode}", $"with descriptor {descriptorValue} and package name {packageName}, {ex}");
                }
            }
            else
            {
                WriteMetricsInitializationError($"Failed to call LogInstantEventWithDescriptor for event {eventCode} with descriptor " +
                        $"{descriptorValue} and package name {packageName}");
            }
        }

        /// <summary>
        /// Sends a notification to the recorder that an event has occurred.
        /// </summary>
        /// <param name="eventCode">Event to log.</param>
        /// <param name="metricValue">Value for the metric value event detail (e.g. the number of bytes transferred)</param>
        /// <param name="recordDetails">The field details.MetricValue should not be set.</param>
        public void LogInstantEventWithMetric(BattlestarEventCode eventCode, long metricValue, RecordDetails recordDetails = null)
        {
            if (_initializationState.Value == RecorderInitialized)
            {
                try
                {
                    if (recordDetails is object && recordDetails.CalculateSize() > 0)
                    {
                        var details = new byte[recordDetails.CalculateSize()];
                        recordDetails.WriteTo(new Google.Protobuf.CodedOutputStream(details));
                        MetricsRecorderInterop.AddInstantEventWithMetricAndSerializedDetails((int)eventCode, metricValue, details, details.Length);
                    }
                    else
                    {
                        MetricsRecorderInterop.AddInstantEventWithMetric((int)eventCode, metricValue);
                    }
                }
                catch (Exception ex)
                {
                    _log.Error($"Failed to log instant event {eventCode}", $"with metric value {metricValue} and details {recordDetails}, {ex}");
                }
            }
            else
            {
                WriteMetricsInitializationError($"Failed to call LogInstantEventWithMetric for event {eventCode} with metric value " +
                        $"{metricValue} and details {recordDetails}");
            }
        }

        /// <summary>
        /// Sends a notification to the recorder that an event has occurred.
        /// </summary>
        /// <param name="eventCode">Event to log.</param>
        /// <param name="metricValue">Value for the metric value event detail (e.g. the number of bytes transferred)</param>
        /// <param name="packageName">package name associated with the event</param>
        public void LogInstantEventWithMetric(BattlestarEventCode eventCode, long metricValue, string packageName)
        {
            if (_initializationState.Value == RecorderInitialized)
            {
                try
                {
                    if (string.IsNullOrEmpty(packageName))
                    {
                        MetricsRecorderInterop.AddInstantEventWithMetric((int)eventCode, metricValue);
                    }
                    else
                    {
                        MetricsRecorderInterop.AddInstantEventWithMetricAndPackageName((int)eventCode, metricValue, packageName);
                    }
                }
                catch (Exception ex)
                {
                    _log.Error($"Failed to log instant event {eventCode}", $"with metric value {metricValue} and package name {packageName}, {ex}");
                }
            }
            else
            {
                WriteMetricsInitializationError($"Failed to call LogInstantEventWithMetric for event {eventCode} with metric value " +
                        $"{metricValue} and package name {packageName}");
            }
        }

        /// <summary>
        /// Sends a notification to the recorder that an event has occurred.
        /// </summary>
        /// <param name="eventCode">Event to log.</param>
        /// <param name="descriptorValue">Value for the descriptor value event detail (e.g. the image codec ID)</param>
        /// <param name="metricValue">Value for the metric value event detail (e.g. the number of bytes transferred)</param>
        /// <param name="recordDetails">additional event details</param>
        public void LogInstantEventWithDescriptorAndMetric(BattlestarEventCode eventCode, long descriptorValue, long metricValue, RecordDetails recordDetails = null)
        {
            // The descriptor and metric are set first, then recordDetails is merged over them. Any
            // EventDescriptor or MetricValue already set in recordDetails therefore replaces the
            // arguments.
            var details = new RecordDetails
            {
                EventDescriptor = descriptorValue,
                MetricValue = metricValue
            };
            details.MergeFrom(recordDetails);
            LogInstantEvent(eventCode, details);
        }

        /// <summary>
        /// Sends a notification to the recorder that a shorter duration 
        /// event with millisecond-level granularity has concluded.
        /// These events are stored in an in-memory histogram on device and
        /// once per day reported to battlestar.
        /// </summary>
        /// <param name="eventCode">The short duration event being reported.</param>
        /// <param name="durationMillis">How long the event lasted in milliseconds.</param>
        public void LogDurationEvent(BattlestarEventCode eventCode, long durationMillis)
        {
            if (_initializationState.Value == RecorderInitialized)
            {
                try
                {
                    MetricsRecorderInterop.AddDurationEvent((int)eventCode, durationMillis);
                }
                catch (Exception ex)
                {
                    _log.Error($"Failed to log duration event {eventCode} with duration {durationMillis}, {ex}");
                }
            }
            else
            {
                WriteMetricsInitializationError($"Failed to call LogDurationEvent for event {eventCode} with duration "
                        + durationMillis);
            }
        }

        /// <summary>
        /// Sends a notification to the recorder that a high-frequency event
        /// with an integer count of 1 has occurred.
        /// These events are stored in an in-memory counter on device and
        /// once per day reported to battlestar.
        /// </summary>
        /// <param name="eventCode">The high frequency event being reported.</param>
        public void IncrementHighFrequencyEvent(BattlestarEventCode eventCode)
        {
            if (_initializationState.Value == RecorderInitialized)
            {
                try
                {
                    MetricsRecorderInterop.IncrementHighFrequencyEvent((int)eventCode);
                }
                catch (Exception ex)
                {
                    _log.Error($"Failed to increment high-frequency event {eventCode}, {ex}");
                }
            }
            else
            {
                WriteMetricsInitializationError($"Failed to call IncrementHighFrequencyEvent for event {eventCode}");
            }
        }

        /// <summary>
        /// Sends a notification to the recorder that a high-frequency event
        /// with an integer count of 1 has occurred.  The event is combined
        /// with a descriptor value, e.g. you could record created shortcuts
        /// with "ShortcutCreated" + "external" and "ShortcutCreated" +
        /// "internal".
        /// </summary>
        /// <param name="eventCode">The high frequency event being reported.</param>
        /// <param name="descriptorValue">Descriptor value.</param>
        public void IncrementHighFrequencyEventWithDescriptor(BattlestarEventCode eventCode, long descriptorValue)
        {
            if (_initializationState.Value == RecorderInitialized)
            {
                try
                {
                    MetricsRecorderInterop.IncrementHighFrequencyDescriptorEvent((int)eventCode, descriptorValue);
                }
                catch (Exception ex)
                {
                    _log.Error($"Failed to increment high-frequency event {eventCode} with descriptor ",
                               $"{descriptorValue}, {ex}");
                }
            }
            else
            {
                WriteMetricsInitializationError($"Failed to call IncrementHighFrequencyEvent for event {eventCode} with descriptor" +
                        $" {descriptorValue}");
            }
        }

        /// <summary>
        /// Merges a kll sketch and the associated statistics aggregator_state,
        /// num_values, min, max, mean, scaled_variance into the recorder's kll
        /// sketch for the specified event.
        /// </summary>
        /// <param name="eventCode">Event to log.</param>
        /// <param name="recordDetails">RecordDetails for the event being recorded. Must contain, min, max, kll_sketch, mean
        /// num_values, and scaled_variance.</param>
        /// <returns> False if any error occured. Otherwise, true.</returns>
        public bool MergeSummarizedMetric(BattlestarEventCode eventCode, RecordDetails recordDetails)
        {
            // When the recorder is not initialized, this method returns false instead of only
            // logging, unlike the void methods.
            if (_initializationState.Value != RecorderInitialized)
            {
                WriteMetricsInitializationError($"Failed to call MergeSummarizedMetric for event {eventCode}");
                return false;
            }
            try
            {
                // The required statistics are checked before serializing. A missing one throws,
                // which the catch below turns into a false return.
                Require.True(recordDetails?.Statistics?.HasNumValues == true);
                Require.True(recordDetails?.Statistics?.HasMean == true);
                Require.True(recordDetails?.Statistics?.HasScaledVariance == true);
                Require.NotNull(recordDetails?.Statistics?.KllSketch);
                var recordDetailsProto = new byte[recordDetails.CalculateSize()];
                recordDetails.WriteTo(new Google.Protobuf.CodedOutputStream(recordDetailsProto));
                return MetricsRecorderInterop.MergeSummarizedMetric((int)eventCode, recordDetailsProto, recordDetailsProto.Length);
            }
            catch (Exception ex)
            {
                _log.Error($"Failed to merge summarized metric for event {eventCode}, {ex}");
                return false;
            }
        }

        /// <summary>
        /// Start a new metrics session (which also marks the start of a new log batch).
        /// </summary>
        public void StartNewSession()
        {
            // Unlike the other calls, this native call has no try/catch, so an exception from it
            // reaches the caller.
            if (_initializationState.Value == RecorderInitialized)
            {
                MetricsRecorderInterop.StartNewSession();
                _log.Info($"Started New Session");
            }
            else
            {
                WriteMetricsInitializationError("Failed to call StartNewSession");
            }
        }

        /// <summary>
        /// Clean up the recorder functions.
        /// </summary>
        public void ShutdownRecorder()
        {
            if (_initializationState.Value == RecorderInitialized)
            {
                try
                {
                    _log.Info($"Shutting down recorder");
                    MetricsRecorderInterop.ShutdownRecorder();
                    _log.Info($"Recorder shut down");
                }
                catch (Exception ex)
                {
                    _log.Error($"Failed to shutdown, {ex}");
                }

                // Marked shut down even when the native shutdown threw: the library is freed below
                // either way, so no later call may reach it.
                _initializationState.Value = RecorderShutDown;
            }
            else
            {
                WriteMetricsInitializationError("Failed to call ShutdownRecorder");
            }

            // Attempt to unload the DLL even if we never fully initialized it.
            try
            {
                // Exchange takes the handle and stores zero in one step, so repeated Dispose or
                // ShutdownRecorder calls free the library only once.
                var localCopyOfHandle = System.Threading.Interlocked.Exchange(ref _recorderLibHModule, IntPtr.Zero);
                if (localCopyOfHandle != IntPtr.Zero)
                {
                    // ideally, this generates 1 call...
                    int freeLibraryCount = 0;
                    // FreeLibrary is called until it fails, which drops every reference count on
                    // the module, including any extra loads. A count of 1 means only this class's
                    // own load was held.
                    while (Google.Draroro.Utils.SystemNative.Kernel32NativeMethods.FreeLibrary(localCopyOfHandle))
                    {
                        ++freeLibraryCount;
                    }
                    _log.Debug($"Freed recorder lib HModule after {freeLibraryCount} calls");
                }
            }
            catch (Exception ex)
            {
                _log.Error($"Failed to free recorder lib HModule: {ex}");
            }
        }

        /// <summary>
        /// Clean up non-managed resources (i.e. the DLL, if we successfully brought on in).
        /// </summary>
        public void Dispose()
        {
            // Disposing goes through the same path as ShutdownRecorder, so it is fine to call
            // after an explicit shutdown. In that case it only logs an error.
            ShutdownRecorder();
        }

        private void WriteMetricsInitializationError(string failureActionMessage)
        {
            // Any state other than not yet initialized is reported as shut down. This also covers
            // a shutdown call that threw.
            if (_initializationState.Value == RecorderNotYetInitialized)
            {
                _log.Error($"Recorder has not yet been initialized. {failureActionMessage}");
            }
            else
            {
                _log.Error($"Recorder has been shutdown. {failureActionMessage}");
            }
        }

        /// <summary>
        /// An empty array counts as all zeros and returns true.
        /// </summary>
        private bool ByteArrayIsAllZeros(byte[] byteArray)
        {
            for (int i = 0; i < byteArray.Length; ++i)
            {
                if (byteArray[i] != 0)
                {
                    return false;
                }
            }
            return true;
        }
        #endregion // IRecorder functions
    }
}
