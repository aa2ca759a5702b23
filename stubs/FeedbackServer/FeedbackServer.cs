// Stand-in for the feedback gateway (PlayGatewayBattlestarService, an outside server that cannot be had
// here). It serves UploadFeedback on loopback without TLS and accepts a call only when it carries the
// expected API key ("x-goog-api-key") and a client context ("x-goog-ext-389891630-bin": a serialized
// BattlestarClientContext with a version and a channel). Each accepted report gets its own folder under
// the reports folder, named by the report id it returns:
//   description.txt   the user's description
//   report.txt        feedback source, Windows version, client version and channel
//   attachments/      the attached files under their names
// FeedbackUploader reaches it when FEEDBACK_GATEWAY_ENDPOINT is set to its endpoint ("127.0.0.1:<port>").
// Run alone: FeedbackServer.exe <reports folder> [port (default 50051)] [API key (default YOUR_API_KEY)]
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Google.Play.Games.Gateway;
using Google.Play.Gateway.Adapter.Battlestar.V1.Proto;
using Google.Protobuf;
using Grpc.Core;

namespace FeedbackStandIn
{
    public sealed class FeedbackServer
    {
        private const string ApiKeyMetadataKey = "x-goog-api-key";
        private const string ClientContextMetadataKey = "x-goog-ext-389891630-bin";

        private readonly string _reportsDirectory;
        private readonly string _apiKey;
        private readonly Server _server;
        private int _reportCount;

        /// <param name="port">0 picks a free port; see <see cref="Endpoint"/>.</param>
        public FeedbackServer(string reportsDirectory, string apiKey, int port = 0)
        {
            _reportsDirectory = reportsDirectory;
            _apiKey = apiKey;
            var uploadFeedback = new Method<UploadFeedbackRequest, UploadFeedbackResponse>(
                MethodType.Unary,
                PlayGatewayBattlestarService.Descriptor.FullName,
                "UploadFeedback",
                Marshallers.Create(m => m.ToByteArray(), UploadFeedbackRequest.Parser.ParseFrom),
                Marshallers.Create(m => m.ToByteArray(), UploadFeedbackResponse.Parser.ParseFrom));
            // Grpc.Core's net45 build takes every 64-bit process for x64; on arm64 it is pointed at the
            // arm64 native library that the library's build copies beside Grpc.Core.dll.
            if (RuntimeInformation.ProcessArchitecture == Architecture.Arm64 && GrpcChannelCreator.CsharpExtOverrideLocation == null)
            {
                GrpcChannelCreator.CsharpExtOverrideLocation = Path.Combine(
                    Path.GetDirectoryName(typeof(Server).Assembly.Location), "libgrpc_csharp_ext.arm64.so");
            }
            _server = new Server
            {
                Services = { ServerServiceDefinition.CreateBuilder().AddMethod(uploadFeedback, UploadFeedback).Build() },
                Ports = { new ServerPort("127.0.0.1", port, ServerCredentials.Insecure) },
            };
        }

        /// <summary>"127.0.0.1:port", once started.</summary>
        public string Endpoint => $"127.0.0.1:{_server.Ports.First().BoundPort}";

        public void Start() => _server.Start();

        public Task StopAsync() => _server.KillAsync();

        private Task<UploadFeedbackResponse> UploadFeedback(UploadFeedbackRequest request, ServerCallContext context)
        {
            string apiKey = context.RequestHeaders.FirstOrDefault(e => e.Key == ApiKeyMetadataKey)?.Value;
            if (apiKey != _apiKey)
            {
                throw new RpcException(new Status(StatusCode.PermissionDenied, "API key not valid"));
            }
            byte[] contextBytes = context.RequestHeaders.FirstOrDefault(e => e.Key == ClientContextMetadataKey)?.ValueBytes;
            BattlestarClientContext clientContext;
            try
            {
                clientContext = contextBytes == null ? null : BattlestarClientContext.Parser.ParseFrom(contextBytes);
            }
            catch (InvalidProtocolBufferException)
            {
                clientContext = null;
            }
            if (clientContext == null || clientContext.Version == "" || clientContext.Channel == "")
            {
                throw new RpcException(new Status(StatusCode.InvalidArgument, "Missing or incomplete client context"));
            }

            string reportId = $"{DateTime.UtcNow:yyyyMMdd-HHmmss}-{Interlocked.Increment(ref _reportCount)}";
            string reportDirectory = Path.Combine(_reportsDirectory, reportId);
            string attachmentsDirectory = Path.Combine(reportDirectory, "attachments");
            Directory.CreateDirectory(attachmentsDirectory);
            File.WriteAllText(Path.Combine(reportDirectory, "description.txt"), request.Description, Encoding.UTF8);
            File.WriteAllText(Path.Combine(reportDirectory, "report.txt"),
                $"source: {request.FeedbackSource}\nwindows: {request.WindowsOsVersion}\n" +
                $"version: {clientContext.Version}\nchannel: {clientContext.Channel}\n");
            for (int i = 0; i < request.Attachments.Count; i++)
            {
                // Only the last segment of a name, so a file cannot land outside the report's folder.
                string name = Path.GetFileName(request.Attachments[i].FileName.Replace('\\', '/'));
                if (name == "" || name == "." || name == "..")
                {
                    name = $"attachment-{i}";
                }
                File.WriteAllBytes(Path.Combine(attachmentsDirectory, name), request.Attachments[i].Content.ToByteArray());
            }
            Console.WriteLine($"Report {reportId}: {request.Attachments.Count} attachments");
            return Task.FromResult(new UploadFeedbackResponse { ReportId = reportId });
        }

        public static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("FeedbackServer.exe <reports folder> [port] [API key]");
                Environment.Exit(2);
            }
            var server = new FeedbackServer(
                args[0], args.Length > 2 ? args[2] : "YOUR_API_KEY", args.Length > 1 ? int.Parse(args[1]) : 50051);
            server.Start();
            Console.WriteLine($"Serving on {server.Endpoint}; reports go to {Path.GetFullPath(args[0])}. Enter stops.");
            Console.ReadLine();
            server.StopAsync().Wait();
        }
    }
}
