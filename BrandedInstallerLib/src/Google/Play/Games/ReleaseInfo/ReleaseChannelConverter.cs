using System.Collections.Generic;
using Google.Play.Games.Logging;
using Google.Draroro.Metrics;

namespace Google.Play.Games.ReleaseInfo
{
    /// <remarks>
    /// This is basically a derived value converter which converts a string
    /// into a different string. These derived values are useful for representing
    /// data which should match data in an external system.
    /// </remarks>
    /// <seealso cref="OmahaChannelConverter"/>
    public static class ReleaseChannelConverter
    {
        private static readonly Logger _log = Logger.ForEnclosingType();

        /// <summary>
        /// Map values of <see cref="OmahaChannel" /> to <see cref="ReleaseChannel" />.
        /// <seealso cref="OmahaChannel" />
        /// <seealso cref="ReleaseChannel" />
        /// </summary>
        /// <param name="omahaChannel">A release channel as identified by Omaha</param>
        /// <param name="isEngLocal">Whether or not ENG_LOCAL is set in the environment</param>
        /// <param name="is3pDev">Whether or not we've determined the release channel to be an 3P dev release</param>
        /// <returns></returns>
        public static ReleaseChannel GetReleaseChannel(OmahaChannel omahaChannel, bool isEngLocal, bool is3pDev)
        {
            // ENG_LOCAL overrides whatever Omaha reports.
            if (isEngLocal)
            {
                return is3pDev ? ReleaseChannel.DevLocal : ReleaseChannel.Local;
            }

            // is3pDev chooses the table. A channel missing from that table is not looked up in the
            // other one.
            if (OmahaToReleaseChannelMap.TryGetValue(omahaChannel, out var channel, is3pDev))
            {
                return channel;
            }

            // None never reaches this point because both tables map it; only unlisted channels log
            // this warning.
            _log.Warn($"Can't map OmahaChannel '{omahaChannel}' to ReleaseChannel");
            return is3pDev ? ReleaseChannel.DevUnknown : ReleaseChannel.Unknown;
        }

        private static class OmahaToReleaseChannelMap
        {
            /// <summary>
            /// TestingDev and TestingDevDaily are absent here, so they fall through to Unknown with
            /// a warning. Both testing daily channels collapse onto their non-daily release
            /// channel.
            /// </summary>
            private static readonly IDictionary<OmahaChannel, ReleaseChannel> OmahaToReleaseChannel =
                new Dictionary<OmahaChannel, ReleaseChannel>
                {
                    // Map None => Unknown
                    { OmahaChannel.None, ReleaseChannel.Unknown },

                    // Party channels
                    { OmahaChannel.Prod, ReleaseChannel.Prod },
                    { OmahaChannel.Dogfood, ReleaseChannel.Dogfood },
                    { OmahaChannel.DogfoodCanary, ReleaseChannel.DogfoodCanary },

                    // Internal channels
                    {OmahaChannel.InternalDaily, ReleaseChannel.InternalDaily},
                    {OmahaChannel.InternalWeekly, ReleaseChannel.InternalWeekly},
                    {OmahaChannel.InternalCandidate, ReleaseChannel.InternalCandidate},
                    {OmahaChannel.InternalProdMirror, ReleaseChannel.InternalProdMirror},
                    {OmahaChannel.InternalExperimental, ReleaseChannel.InternalExperimental},

                    // Testing Channels
                    {OmahaChannel.TestingProd, ReleaseChannel.TestingProd},
                    {OmahaChannel.TestingProdDaily, ReleaseChannel.TestingProd},
                    {OmahaChannel.TestingInternal, ReleaseChannel.TestingInternal},
                    {OmahaChannel.TestingInternalDaily, ReleaseChannel.TestingInternal},

                    // Play games on Windows (PGoW)
                    {OmahaChannel.Beta, ReleaseChannel.Beta},
                    {OmahaChannel.EarlyAccess, ReleaseChannel.EarlyAccess},
                    { OmahaChannel.Teamfood, ReleaseChannel.Teamfood}
                };

            /// <summary>
            /// Only the channels listed here have a Live form. Beta, EarlyAccess, Teamfood,
            /// InternalExperimental and the TestingProd and TestingInternal channels fall through
            /// to DevUnknown.
            /// </summary>
            private static readonly IDictionary<OmahaChannel, ReleaseChannel> OmahaToDevReleaseChannel =
                new Dictionary<OmahaChannel, ReleaseChannel>
                {
                    // Map None => DevUnknown
                    { OmahaChannel.None, ReleaseChannel.DevUnknown },

                    //3p channels
                    { OmahaChannel.Prod, ReleaseChannel.Dev},
                    { OmahaChannel.Dogfood, ReleaseChannel.DevDogfood},
                    { OmahaChannel.DogfoodCanary, ReleaseChannel.DevDogfoodCanary },

                    // Internal channels
                    {OmahaChannel.InternalDaily, ReleaseChannel.DevInternalDaily},
                    {OmahaChannel.InternalWeekly, ReleaseChannel.DevInternalWeekly},
                    {OmahaChannel.InternalCandidate, ReleaseChannel.DevInternalCandidate},
                    {OmahaChannel.InternalProdMirror, ReleaseChannel.DevInternalProdMirror},

                    // Testing Dev Channels
                    {OmahaChannel.TestingDev, ReleaseChannel.DevTesting},
                    {OmahaChannel.TestingDevDaily, ReleaseChannel.DevTesting},
                };

            public static bool TryGetValue(OmahaChannel channel, out ReleaseChannel releaseChannel, bool is3pdev)
            {
                if (!is3pdev)
                {
                    return OmahaToReleaseChannel.TryGetValue(channel, out releaseChannel);
                }

                return OmahaToDevReleaseChannel.TryGetValue(channel, out releaseChannel);
            }
        }
    }
}
