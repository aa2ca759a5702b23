using System;
using System.Collections.Generic;
using System.Net;
using Grpc.Core;
using Grpc.Core.Interceptors;

namespace Google.Play.Games.Gateway
{
    /// <summary>
    /// Builds the gRPC channels that the gateway clients call through.
    /// </summary>
    public class GrpcChannelCreator
    {
        private const string ApiKeyMetadataKey = "x-goog-api-key";

        /// <summary>
        /// The environment variable that Grpc.Core reads, when it first loads its native library,
        /// for the full path of that library.
        /// </summary>
        private const string CsharpExtOverrideVariable = "GRPC_CSHARP_EXT_OVERRIDE_LOCATION";

        /// <summary>
        /// Full path of the grpc_csharp_ext native library; only takes effect when set before the
        /// first channel is built.
        /// </summary>
        public static string CsharpExtOverrideLocation
        {
            get => Environment.GetEnvironmentVariable(CsharpExtOverrideVariable);
            set => Environment.SetEnvironmentVariable(CsharpExtOverrideVariable, value);
        }

        /// <summary>
        /// A channel to <paramref name="endpoint"/> ("host" or "host:port") whose every call carries
        /// <paramref name="metadata"/> and the API key. Loopback endpoints are reached without TLS,
        /// all others over TLS with the system's root certificates.
        /// </summary>
        public CallInvoker CreateInterceptedChannel(
            string endpoint, IDictionary<string, byte[]> metadata, string apiKey)
        {
            var credentials = IsLoopback(endpoint) ? ChannelCredentials.Insecure : new SslCredentials();
            var channel = new Channel(endpoint, credentials);
            return channel.Intercept(headers =>
            {
                headers.Add(ApiKeyMetadataKey, apiKey);
                foreach (var entry in metadata)
                {
                    headers.Add(entry.Key, entry.Value);
                }
                return headers;
            });
        }

        private static bool IsLoopback(string endpoint)
        {
            string host = endpoint;
            if (host.StartsWith("["))
            {
                // "[::1]:port"
                int end = host.IndexOf(']');
                host = end < 0 ? host : host.Substring(1, end - 1);
            }
            else if (host.IndexOf(':') == host.LastIndexOf(':') && host.IndexOf(':') >= 0)
            {
                // "host:port"; a bare IPv6 address has several colons.
                host = host.Substring(0, host.IndexOf(':'));
            }
            return string.Equals(host, "localhost", StringComparison.OrdinalIgnoreCase)
                || (IPAddress.TryParse(host, out var address) && IPAddress.IsLoopback(address));
        }
    }
}
