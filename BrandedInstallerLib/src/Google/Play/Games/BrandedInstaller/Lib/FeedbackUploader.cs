/*
 * Sends feedback requests over gRPC to a gateway service and reports success as a boolean.
 * Initialize runs first: it packs the build version and the Omaha channel name into a serialized
 * client-context metadata entry, then prepares a lazily created client whose channel is built on
 * the first upload. UploadFeedbackAsync logs either the response or the error and does not throw.
 * Calling it before Initialize leaves the client null, and that exception is caught too, giving
 * false.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Google.Play.Gateway.Adapter.Battlestar.V1.Proto;
using static Google.Play.Gateway.Adapter.Battlestar.V1.Proto.PlayGatewayBattlestarService;
using Google.Play.Games.Gateway;
using Google.Play.Games.Logging;
using Google.Play.Games.ReleaseInfo;
using Google.Protobuf;
using Grpc.Core;
using Logger = Google.Play.Games.Logging.Logger;

namespace Google.Play.Games.BrandedInstaller.Lib
{
    public class FeedbackUploader: IFeedbackUploader
    {
        private const string ClientContextExtensionKey = "x-goog-ext-389891630-bin";
        private const string ApiKey = "YOUR_API_KEY";
        /// <summary>
        /// Lazy defers channel creation to the first upload. A later Initialize replaces it with a
        /// new client for the new endpoint and metadata.
        /// </summary>
        private Lazy<PlayGatewayBattlestarServiceClient> _client;
        private string _endpoint;
        private static readonly Logger _log = Logger.ForEnclosingType();
        private readonly GrpcChannelCreator _grpcChannelCreator;

        public FeedbackUploader(GrpcChannelCreator grpcChannelCreator)
        {
            _grpcChannelCreator = grpcChannelCreator;
        }

        public void Initialize(OmahaChannel omahaChannel)
        {
            var clientContext = new BattlestarClientContext { Version = BuildTimeConstants.Version, Channel = omahaChannel.ToString() };
            var metadata = new Dictionary<string, byte[]> { { ClientContextExtensionKey, clientContext.ToByteArray() } };
            // FEEDBACK_GATEWAY_ENDPOINT ("host:port") points the uploader at another gateway, such as
            // the stand-in in stubs/FeedbackServer.
            _endpoint = Environment.GetEnvironmentVariable("FEEDBACK_GATEWAY_ENDPOINT") ?? "feedback-api.example";
            _client = new Lazy<PlayGatewayBattlestarServiceClient>(() =>
                new PlayGatewayBattlestarServiceClient(_grpcChannelCreator.CreateInterceptedChannel(_endpoint, metadata: metadata, apiKey: ApiKey)));
        }

        public async Task<bool> UploadFeedbackAsync(UploadFeedbackRequest request)
        {
            try
            {
                var response = await _client.Value.UploadFeedbackAsync(request);
                _log.Info($"UploadFeedback: {response}");
                return true;
            }
            catch (Exception e)
            {
                // The endpoint is logged because it may come from the environment rather than from
                // the default.
                _log.Error($"UploadFeedback error for {_endpoint}: {e}");
                return false;
            }
        }
    }
}
