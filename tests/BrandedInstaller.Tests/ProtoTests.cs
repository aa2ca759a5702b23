using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Google.Draroro.Shared.V1;
using Google.Play.Games.BrandedInstaller.Lib.Ipc;
using Google.Play.Games.BrandedInstaller.Lib.Proto;
using Google.Play.Games.BrandedInstaller.Lib.Protos;
using Google.Play.Games.InstallerTools;
using Google.Play.Games.Ipc;
using Google.Play.Games.Logging;
using Google.Protobuf;
using Xunit;

namespace BrandedInstaller.Tests
{
    /// <summary>
    /// The messages of the installer's pipe, written and read back by the project's wire protocol
    /// (ProtoWireProtocol over BigEndianSizePrefixedWireProtocol) with the parser that
    /// IpcDispatcherService gives IpcHandler, and read by the accessors both pipe ends use.
    /// </summary>
    public class ProtoTests
    {
        private static readonly Logger _log = Logger.ForEnclosingType();

        [Fact]
        public async Task InstallRequestDatagramRoundTripsThroughTheWireProtocol()
        {
            var request = new InstallRequest
            {
                OmahaAppId = "{47B07D71-505D-4665-AFD4-4972A30C6530}",
                ReleaseChannel = "beta",
                TempWorkspaceFolder = "/tmp/workspace",
                BattlestarWindowsId = "windows-id",
                Configs = new BattlestarInstallConfigs
                {
                    InstallFolder = "/opt/product",
                    Username = "user",
                    LocalAppDataFolder = "/home/user/.local/share",
                    EnforceSecureCustomInstallLocation = true,
                    DataInCustomInstallLocation = true,
                },
                InstallerParams = new BattlestarInstallerParams
                {
                    TermsOfServiceAgreement = true,
                    PartnershipInfo = new BattlestarInstallerParams.Types.PartnershipInfo { RlzBrandCode = "ABCD" },
                },
            };
            var datagram = new InstallerDatagram { RequestId = "1" };
            IpcMethods.InstallRequest.RequestAccessor.Set(datagram, request);

            var (frame, received) = await RoundTripAsync(datagram);

            // 4-byte big-endian length, then the message.
            Assert.Equal(datagram.CalculateSize(), (frame[0] << 24) | (frame[1] << 16) | (frame[2] << 8) | frame[3]);
            Assert.Equal(datagram, received);
            Assert.Equal(IpcMethods.InstallRequest.RequestAccessor.Type, received.RequestBodyType);
            var receivedRequest = IpcMethods.InstallRequest.RequestAccessor.Get(received);
            Assert.Equal("/opt/product", receivedRequest.Configs.InstallFolder);
            Assert.True(receivedRequest.Configs.EnforceSecureCustomInstallLocation);
            Assert.Equal("ABCD", receivedRequest.InstallerParams.PartnershipInfo.RlzBrandCode);
            Assert.Null(IpcMethods.InstallStatusChanged.RequestAccessor.Get(received));
        }

        /// <summary>
        /// The descriptors written by hand (client_info, installer_exit_code) bind to the message and
        /// enums declared in the first-commit files: a mismatch fails the type initializer of every
        /// message that uses them.
        /// </summary>
        [Fact]
        public void HandWrittenDescriptorsBindToTheDeclaredTypes()
        {
            var state = new InstallerState
            {
                Error = new ErrorState
                {
                    ExitCode = B2i2InstallerExitCode.ConnectionTimeout,
                    ErrorActionType = InstallerErrorActionType.TryAgain,
                },
            };
            var clientInfo = new BattlestarClientInfo
            {
                BattlestarClientType = BattlestarClientInfo.Types.BattlestarClientType.Installer,
            };

            Assert.Contains("\"B2I2_INSTALLER_EXIT_CODE_CONNECTION_TIMEOUT\"", JsonFormatter.Default.Format(state));
            Assert.Equal(state, InstallerState.Parser.ParseFrom(state.ToByteArray()));
            Assert.Equal("{ \"battlestarClientType\": \"INSTALLER\" }", JsonFormatter.Default.Format(clientInfo));
        }

        /// <summary>
        /// The installer reads the features without null checks, so a feature that the flags (here
        /// a JSON override file naming one feature) leave out reads as its defaults.
        /// </summary>
        [Fact]
        public void FeaturesLeftOutOfTheFlagsReadAsDefaults()
        {
            var features = InstallerExperimentFlags.Types.Features.Parser.ParseJson(
                "{ \"thinstaller\": { \"experimentState\": \"EXPERIMENT_STATE_ENABLED\" } }");

            Assert.Equal(
                InstallerExperimentFlags.Types.Features.Types.Thinstaller.Types.ExperimentState.Enabled,
                features.Thinstaller.ExperimentState);
            Assert.False(features.CustomInstallLocationFeature.EnforceSecureCustomInstallLocation);
            Assert.False(features.UacShieldIcon.Enabled);
        }

        private static async Task<(byte[] Frame, InstallerDatagram Received)> RoundTripAsync(InstallerDatagram datagram)
        {
            var protocol = new ProtoWireProtocol<InstallerDatagram>(
                _log, new BigEndianSizePrefixedWireProtocol(_log), InstallerDatagram.Parser);
            using var transport = new MemoryTransport();
            await protocol.WriteAsync(transport, datagram, CancellationToken.None);
            var frame = transport.Stream.ToArray();
            transport.Stream.Position = 0;
            return (frame, await protocol.ReadAsync(transport, CancellationToken.None));
        }

        /// <summary>
        /// A transport over one memory stream: what is written can then be read back.
        /// </summary>
        private sealed class MemoryTransport : IMessageTransport
        {
            public MemoryStream Stream { get; } = new MemoryStream();

            public bool Connected => true;

            public event EventHandler<ConnectionStatusChangedEventArgs> ConnectionStatusChanged { add { } remove { } }

            public Task<int> ReadAsync(byte[] buffer, int offset, int length, CancellationToken token) =>
                Stream.ReadAsync(buffer, offset, length, token);

            public Task WriteAsync(byte[] buffer, CancellationToken token) =>
                Stream.WriteAsync(buffer, 0, buffer.Length, token);

            public Task OpenAsync(TimeSpan timeout = default) => Task.CompletedTask;

            public void Dispose() => Stream.Dispose();
        }
    }
}
