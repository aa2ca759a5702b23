/*
 * Checks start-up, error and end-state rules against the built ProdBrandedInstaller.exe and the
 * library's own types. Tests that read the running executable load it, or a tagged copy of it, as
 * the entry assembly of a new application domain on a new thread, then call an EntryAssemblyWork
 * object created inside that domain. The tag test first writes a copy whose certificate table
 * holds a tag blob. The remaining tests call the channel converter, error mappings, end-state
 * handler and logging handler directly, reach the private up-to-date check by reflection, and
 * write and then delete a registry key.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Google.Draroro.Metrics;
using Google.Draroro.Shared.V1;
using Google.Play.Games.BrandedInstaller.Lib;
using Google.Play.Games.BrandedInstaller.Lib.Metrics;
using Google.Play.Games.BrandedInstaller.Lib.Properties.ErrorMessages;
using Google.Play.Games.BrandedInstaller.Lib.Proto;
using Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl;
using Google.Play.Games.InstallerTools;
using Google.Play.Games.ReleaseInfo;
using Google.Protobuf;
using Xunit;

namespace BrandedInstaller.Tests
{
    /// <summary>
    /// The rules the window's jobs rest on: the payload and the tag that start-up reads from the
    /// running executable, the out-of-date check, the error pages' texts and actions, the release
    /// channel, and the end states. TagReader and FileEntryExtraction read the entry assembly, so
    /// those two run in an application domain whose entry assembly is the executable under test.
    /// </summary>
    public class WindowFlowTests : IDisposable
    {
        /// <summary>
        /// The executable is expected next to the test assembly, in the current base directory.
        /// </summary>
        private static readonly string BuiltExecutable =
            Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ProdBrandedInstaller.exe");

        /// <summary>
        /// Created in the constructor, so every test has it. It is also the folder passed to Main
        /// and the place for the tagged copy and the launch marker file.
        /// </summary>
        private readonly string _folder = Directory.CreateDirectory(
            Path.Combine(Path.GetTempPath(), "window-flow-tests-" + Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose()
        {
            Directory.Delete(_folder, recursive: true);
        }

        [Fact]
        public void StartUpExtractsThePayloadOfTheBuiltExecutable()
        {
            string workspace = Directory.CreateDirectory(Path.Combine(_folder, "workspace")).FullName;

            // ExtractPayload returns the extractor's success flag, and the files are written
            // straight into the workspace.
            Assert.True(InEntryAssembly(BuiltExecutable, entry => entry.ExtractPayload(workspace)));

            // Ordinal sorting makes the comparison independent of the file system's listing order;
            // exactly these five files must be present.
            Assert.Equal(
                new[] { "CrashReporting.dll", "UpdaterSetup.exe", "crashpad_handler.exe", "installer_phenotype_delegate_lib.dll", "recorder_delegate_lib.dll" },
                Directory.GetFiles(workspace).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));
            // Reading each .exe's assembly name shows that the extracted bytes form a loadable
            // .NET image with the expected name.
            Assert.Equal("UpdaterSetup", AssemblyName.GetAssemblyName(Path.Combine(workspace, "UpdaterSetup.exe")).Name);
            Assert.Equal("crashpad_handler", AssemblyName.GetAssemblyName(Path.Combine(workspace, "crashpad_handler.exe")).Name);
        }

        [Fact]
        public void TagIsReadFromTheCertificateTableOfTheRunningExecutable()
        {
            // Every kind of field is set, including a nested message and a deep link with unusual
            // characters, so the round trip covers the whole tag.
            var tag = new BattlestarBrandedInstallerTag
            {
                OmahaAppId = "{11111111-2222-3333-4444-555555555555}",
                ReleaseChannel = "beta",
                LanguageCode = "fr-CA",
                DeepLink = "product://launch?game=>>??",
                LoggingData = new BattlestarBrandedInstallerTag.Types.LoggingData { LogSource = 77 },
            };
            // URL-safe base64 without padding: the trailing '=' signs are trimmed, '+' becomes '-'
            // and '/' becomes '_'.
            string tagText = Convert.ToBase64String(tag.ToByteArray()).TrimEnd('=').Replace('+', '-').Replace('/', '_');
            // The test only means something if the text really uses the URL-safe characters; a
            // length that is not a multiple of 4 shows the padding was removed.
            Assert.True(tagText.IndexOfAny(new[] { '-', '_' }) >= 0 && tagText.Length % 4 != 0, "the tag text should use the URL-safe alphabet without padding");
            string tagged = Path.Combine(_folder, "ProdBrandedInstaller.exe");
            // The blob is a marker string, then the tag text's length as two big-endian bytes,
            // then the text itself. For a length of 300, for example, the two bytes are 0x01 and
            // 0x2C.
            WriteWithCertificateTable(tagged, Encoding.ASCII.GetBytes("signature...Gact2.0Omaha")
                .Concat(new[] { (byte)(tagText.Length >> 8), (byte)tagText.Length })
                .Concat(Encoding.ASCII.GetBytes(tagText)).ToArray());

            // ReadTag runs inside the domain, where the tagged copy is the entry assembly. It
            // returns protobuf bytes, or null if no tag is found, so the result can cross the
            // domain boundary.
            byte[] read = InEntryAssembly(tagged, entry => entry.ReadTag());

            // Protobuf message equality compares every field, including the nested logging data.
            Assert.Equal(tag, BattlestarBrandedInstallerTag.Parser.ParseFrom(read));
        }

        /// <summary>
        /// The installer is current for 90 days after its package date, here the tag's
        /// top-of-funnel date (yyyyMMdd); a date that is no date makes it out of date.
        /// </summary>
        [Theory]
        [InlineData(-90, true)]
        [InlineData(-91, false)]
        public void InstallerIsOutOfDateNinetyDaysAfterItsTopOfFunnelDate(int days, bool upToDate)
        {
            // An offset from today: -90 is still inside the window, while -91 is one day past it.
            DateTime date = DateTime.Today.AddDays(days);

            // The date is packed as yyyyMMdd; for example, 5 March 2024 gives 2024*10000 + 3*100 +
            // 5 = 20240305.
            Assert.Equal(upToDate, IsInstallerUpToDate(TagWithTopOfFunnelDate(date.Year * 10000 + date.Month * 100 + date.Day)));
        }

        [Fact]
        public void TopOfFunnelDateThatIsNoDateMakesTheInstallerOutOfDate()
        {
            // Year*10000 + 230 gives month 02 and day 30, a date no calendar has.
            Assert.False(IsInstallerUpToDate(TagWithTopOfFunnelDate(DateTime.Today.Year * 10000 + 230)));
        }

        /// <summary>
        /// With one-byte characters, the same fields would take 20 + 128 + 8 = 156 bytes, so 284
        /// shows that the wide layout is the one marshalled.
        /// </summary>
        [Fact]
        public void WindowsVersionQueryHasTheWideLayoutThatRtlGetVersionExpects()
        {
            // OSVERSIONINFOEXW: five 4-byte fields, 128 wide characters, then 2+2+2+1+1 bytes.
            Assert.Equal(284, Marshal.SizeOf(typeof(WindowsVersionInfo.OSVERSIONINFOEX)));
        }

        [Fact]
        public void ErrorCodesChooseTheirPageTextsAndAction()
        {
            // The unchecked casts pass codes above int.MaxValue as the negative ints that
            // GetErrorInfo takes.
            var network = ErrorMappings.GetErrorInfo(unchecked((int)0x80072F8F));
            var download = ErrorMappings.GetErrorInfo(unchecked((int)0x80070424));
            // A small code maps to a disk-space entry that also carries the uncertain flag.
            var uncertainDiskSpace = ErrorMappings.GetErrorInfo(4);

            Assert.Equal(new ErrorMappings.ErrorInfo(ErrorMessages.NetworkErrorText,
                ErrorMessages.InstallAgainOrOnDifferentNetworkText, InstallerErrorActionType.TryAgain), network);
            Assert.Equal(new ErrorMappings.ErrorInfo(ErrorMessages.DownloadTheInstallerText,
                ErrorMessages.DownloadTheInstallerOrTryAgainLaterText, InstallerErrorActionType.CancelInstall), download);
            Assert.True(uncertainDiskSpace.IsUncertainDiskSpaceError);
            Assert.Equal(ErrorMessages.NotEnoughStorageToContinueText, uncertainDiskSpace.Title);
            // A code with no mapping gives null rather than a generic entry.
            Assert.Null(ErrorMappings.GetErrorInfo(12345));
        }

        [Theory]
        [InlineData(OmahaChannel.Prod, false, false, ReleaseChannel.Prod)]
        [InlineData(OmahaChannel.TestingDev, false, false, ReleaseChannel.Unknown)]
        [InlineData(OmahaChannel.Prod, false, true, ReleaseChannel.Dev)]
        [InlineData(OmahaChannel.Beta, false, true, ReleaseChannel.DevUnknown)]
        [InlineData(OmahaChannel.Beta, true, false, ReleaseChannel.Local)]
        [InlineData(OmahaChannel.Beta, true, true, ReleaseChannel.DevLocal)]
        public void OmahaChannelConvertsToTheReleaseChannelOfItsTable(
            OmahaChannel omahaChannel, bool isEngLocal, bool is3pDev, ReleaseChannel releaseChannel)
        {
            Assert.Equal(releaseChannel, ReleaseChannelConverter.GetReleaseChannel(omahaChannel, isEngLocal, is3pDev));
        }

        [Fact]
        public void LaunchProductStartsTheEntryPointWithItsArgumentsAndTerminatesWithSuccess()
        {
            // The launched command writes this marker file, so the test can see that the product
            // really started.
            string launched = Path.Combine(_folder, "launched.txt");
            var installerState = new MutableInstallerState();
            using (installerState.Mutate(out var state))
            {
                // /bin/sh is the entry point, and its arguments run an echo into the marker file.
                // The single quotes keep a path with spaces in one piece.
                state.Completed = new CompletedState
                {
                    EntryPointPath = "/bin/sh",
                    FirstLaunchArguments = $"-c \"echo first launch > '{launched}'\"",
                };
            }

            new EndStateHandler(installerState, new NoOpMetricsRecorder()).HandleLaunchProduct();

            // The Success exit code is already committed when HandleLaunchProduct returns, even
            // though the child process may still be running.
            Assert.Equal(B2i2InstallerExitCode.Success, installerState.GetCurrentState().Terminate.ExitCode);
            // Polls for up to 10 seconds, since the child process runs on its own schedule.
            Assert.True(SpinWait.SpinUntil(() => File.Exists(launched) && File.ReadAllText(launched) == "first launch\n", 10000));
        }

        [Fact]
        public void RelaunchInstallerFromAnErrorTerminatesWithTheErrorsExitCode()
        {
            // Runs inside the executable's domain; the Terminate state it sets carries the error's
            // exit code rather than Success.
            var exitCode = InEntryAssembly(BuiltExecutable, entry => entry.RelaunchFromError(B2i2InstallerExitCode.InsufficientDiskSpace));

            Assert.Equal(B2i2InstallerExitCode.InsufficientDiskSpace, exitCode);
        }

        [Fact]
        public void UpdaterDetailsAreMergedWhenOnlyTheUpdaterVersionIsKnown()
        {
            const string clientState = @"SOFTWARE\WOW6432Node\Google\Update\ClientState\{44FC7FE2-65CE-487C-93F4-EDEE46EEAAAB}";
            var recorder = new MergedDetailsRecorder();
            // The 64-bit view is opened so that the WOW6432Node path is used exactly as written.
            using (var hklm = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry64))
            {
                using (var key = hklm.CreateSubKey(clientState))
                {
                    // Only pv is written, and no cohort value, so CohortTag must stay null.
                    key.SetValue("pv", "1.3.36.0");
                }

                // The key is deleted even if the merge throws, so no registry state is left behind
                // after the test.
                try
                {
                    new InstallLoggingHandler(recorder).MaybeMergeGoogleUpdaterDetails();
                }
                finally
                {
                    hklm.DeleteSubKeyTree(clientState);
                }
            }

            // Exactly one merge of default details is expected, and it must carry the version read
            // from pv.
            var details = Assert.Single(recorder.Merged).GoogleUpdaterDetails;
            Assert.Equal("1.3.36.0", details.ClientVersion);
            Assert.Null(details.CohortTag);
        }

        /// <summary>
        /// A minimal tag with only the acquisition date set, which is enough for the up-to-date
        /// check.
        /// </summary>
        private static BattlestarBrandedInstallerTag TagWithTopOfFunnelDate(int topOfFunnelDate) =>
            new BattlestarBrandedInstallerTag
            {
                InstallerParams = new BattlestarInstallerParams
                {
                    AcquisitionInfo = new BattlestarInstallerParams.Types.AcquisitionInfo { TopOfFunnelDate = topOfFunnelDate },
                },
            };

        /// <summary>
        /// IsInstallerUpToDate is private and static, so it is reached by reflection. If it is
        /// renamed, GetMethod returns null and the Invoke call throws NullReferenceException.
        /// </summary>
        private static bool IsInstallerUpToDate(BattlestarBrandedInstallerTag tag) =>
            (bool)typeof(StartUpHandler).GetMethod("IsInstallerUpToDate", BindingFlags.Static | BindingFlags.NonPublic)
                .Invoke(null, new object[] { tag });

        /// <summary>
        /// Writes a copy of the built executable whose certificate table (data directory 4, a file
        /// offset) is the given content in one WIN_CERTIFICATE entry at the end of the file.
        /// </summary>
        private static void WriteWithCertificateTable(string path, byte[] content)
        {
            byte[] executable = File.ReadAllBytes(BuiltExecutable);
            // Rounds the end of the file up to 8-byte alignment; for example, a 10,241-byte file
            // puts the table at 10,248, with zero bytes filling the gap.
            int tableOffset = (executable.Length + 7) / 8 * 8;
            // The entry is an 8-byte header plus the content, rounded up to 8; for example, 50
            // bytes of content gives 64.
            int tableSize = (8 + content.Length + 7) / 8 * 8;
            // Offset 0x3C holds the PE header's position. The 4-byte signature and the 20-byte
            // file header put the optional header 24 bytes further on.
            int optionalHeader = BitConverter.ToInt32(executable, 0x3C) + 24;
            // Magic 0x10B (PE32) places the data directories 96 bytes into the optional header;
            // otherwise PE32+ places them at 112.
            int directories = optionalHeader + (BitConverter.ToUInt16(executable, optionalHeader) == 0x10B ? 96 : 112);
            var file = new byte[tableOffset + tableSize];
            executable.CopyTo(file, 0);
            // Each directory entry is 8 bytes, so entry 4 starts 32 bytes in; its offset is
            // written first and its size after it.
            BitConverter.GetBytes(tableOffset).CopyTo(file, directories + 4 * 8);
            BitConverter.GetBytes(tableSize).CopyTo(file, directories + 4 * 8 + 4);
            // The WIN_CERTIFICATE header is dwLength, then wRevision 0x0200, then wCertificateType
            // 0x0002 (PKCS signed data), followed by the content.
            BitConverter.GetBytes(tableSize).CopyTo(file, tableOffset);
            BitConverter.GetBytes((ushort)0x0200).CopyTo(file, tableOffset + 4);
            BitConverter.GetBytes((ushort)0x0002).CopyTo(file, tableOffset + 6);
            content.CopyTo(file, tableOffset + 8);
            File.WriteAllBytes(path, file);
        }

        /// <summary>
        /// Runs <paramref name="work"/> in a new application domain whose entry assembly is
        /// <paramref name="executable"/>: ExecuteAssembly runs its Main, here the elevated command
        /// with an empty pipe name, which ends at once. It runs on a thread of its own, as Program.Main
        /// does, since Main runs its work on that thread's dispatcher.
        /// </summary>
        private T InEntryAssembly<T>(string executable, Func<EntryAssemblyWork, T> work)
        {
            T result = default;
            Exception failure = null;
            var thread = new Thread(() =>
            {
                // The new domain's base is the test directory, so the executable's libraries and
                // this test assembly load from the same place.
                AppDomain domain = AppDomain.CreateDomain(Path.GetFileName(executable), null,
                    new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
                try
                {
                    // Main runs first, so that the domain has this executable as its entry
                    // assembly before the work below reads it.
                    int mainExitCode = domain.ExecuteAssembly(executable, new[] { "-install", "", _folder, "0" });
                    // Mono passes the result of Main on to the exit code of the whole process.
                    Environment.ExitCode = 0;
                    // GenericFailure is the exit code expected from Main ending at once.
                    Assert.Equal((int)B2i2InstallerExitCode.GenericFailure, mainExitCode);
                    // EntryAssemblyWork is created inside the domain and marshalled by reference,
                    // so the calls made by work run there.
                    result = work((EntryAssemblyWork)domain.CreateInstanceAndUnwrap(
                        typeof(EntryAssemblyWork).Assembly.FullName, typeof(EntryAssemblyWork).FullName));
                }
                catch (Exception e)
                {
                    failure = e;
                }
                finally
                {
                    // The domain is unloaded even on failure, which frees the executable loaded
                    // into it.
                    AppDomain.Unload(domain);
                }
            });
            thread.Start();
            thread.Join();
            if (failure != null)
            {
                // Rethrows the failure on the test's own thread, where xUnit can report it.
                throw failure;
            }

            return result;
        }

        /// <summary>
        /// The work done inside the domain of <see cref="InEntryAssembly{T}"/>.
        /// </summary>
        public sealed class EntryAssemblyWork : MarshalByRefObject
        {
            /// <summary>
            /// Blocks on the async calls, so that only plain values cross back through the proxy.
            /// </summary>
            public bool ExtractPayload(string workspace) =>
                new FileEntryExtractor().TryExtractAsync(workspace).GetAwaiter().GetResult();

            public byte[] ReadTag() => new TagReader().GetTagAsync().GetAwaiter().GetResult()?.ToByteArray();

            /// <summary>
            /// The error state is committed first, so the relaunch handler has an exit code to
            /// carry over.
            /// </summary>
            public B2i2InstallerExitCode RelaunchFromError(B2i2InstallerExitCode errorExitCode)
            {
                var installerState = new MutableInstallerState();
                installerState.MutateError(errorExitCode, "Not enough space");

                new EndStateHandler(installerState, new NoOpMetricsRecorder()).HandleRelaunchInstaller();

                return installerState.GetCurrentState().Terminate.ExitCode;
            }
        }

        /// <summary>
        /// Re-implementing the interface routes MergeDefaultDetails here, recording each merge,
        /// while other calls fall through to the base class, which does nothing.
        /// </summary>
        private class MergedDetailsRecorder : NoOpMetricsRecorder, IMetricsRecorder
        {
            public System.Collections.Generic.List<RecordDetails> Merged { get; } = new System.Collections.Generic.List<RecordDetails>();

            void IMetricsRecorder.MergeDefaultDetails(RecordDetails defaultDetails) => Merged.Add(defaultDetails);
        }
    }
}
