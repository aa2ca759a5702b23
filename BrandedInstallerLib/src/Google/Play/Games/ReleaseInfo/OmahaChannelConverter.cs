using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Google.Play.Games.ReleaseInfo
{
    /// <summary>
    /// A class for converting omaha application IDs to generically useful release-related bits.
    /// </summary>
    public static class OmahaChannelConverter
    {
        /// <summary>
        /// Compute whether or not an omaha app ID is for a dev channel
        /// </summary>
        /// <param name="omahaAppId">An GUID in all-caps, containing the omaha appId</param>
        /// <returns>whether or not <paramref name="omahaAppId"/> belongs to a dev channel, or
        /// null if the distinction couldn't be made.</returns>
        public static bool? IsDev(string omahaAppId)
        {
            // A null or empty id returns null without any hashing.
            if (string.IsNullOrEmpty(omahaAppId))
            {
                return null;
            }
            using (MD5 md5 = MD5.Create())
            {
                var idHash = GetIdHash(omahaAppId, md5);
                // Prod is checked first, so an id hash that appears in both sets counts as prod.
                if (_idHashesProd.Contains(idHash))
                {
                    return false;
                }

                if (_idHashesDev.Contains(idHash))
                {
                    return true;
                }

                return null;
            }
        }

        /// <summary>
        /// Computes an <see cref="OmahaChannel"/> value from the omaha app-id, channel version, and whether or not isDev is true.
        /// </summary>
        /// <param name="omahaAppId">Omaha app-id</param>
        /// <param name="omahaChannelVersion">Omaha app version</param>
        /// <param name="isDev">Whether binary build considers itself to be dev</param>
        /// <returns></returns>
        public static OmahaChannel ComputeOmahaChannel(string omahaAppId, string omahaChannelVersion, bool isDev)
        {
            if (string.IsNullOrEmpty(omahaAppId))
            {
                return OmahaChannel.None;
            }

            using (MD5 md5 = MD5.Create())
            {
                // The key is the id hash followed by the version hash.
                var versionHash = ComputeCompactHashVersion(omahaAppId, omahaChannelVersion, md5);

                // isDev only chooses which table is consulted. A key that exists only in the other
                // table yields None.
                return (isDev ? (_versionHashToDevChannel.TryGetValue(versionHash, out var channel) ? channel : OmahaChannel.None)
                    : (_versionHashToProdChannel.TryGetValue(versionHash, out channel) ? channel : OmahaChannel.None));
            }
        }

        /// <summary>
        /// Keys are four upper-case hex characters: two from the id hash, then two from the version
        /// hash, matching the BitConverter output.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, OmahaChannel> _versionHashToDevChannel = new Dictionary<string, OmahaChannel>()
        {
            // Dev Channels
            { "1DF7", OmahaChannel.Prod }, // Prod
            { "1DD0", OmahaChannel.Dogfood }, // Dogfood
            { "1D07", OmahaChannel.DogfoodCanary }, // Dogfood Canary

            // Internal Channels
            { "2726", OmahaChannel.InternalDaily }, // Internal Daily
            { "2790", OmahaChannel.InternalWeekly }, // Internal Weekly
            { "271E", OmahaChannel.InternalCandidate }, // Internal Candidate
            { "2740", OmahaChannel.InternalProdMirror }, // Internal P2P

            // Testing Channels
            { "D923", OmahaChannel.TestingDevDaily }, // Testing Dev Daily
            { "D97C", OmahaChannel.TestingDev }, // Testing Dev
            { "D9CF", OmahaChannel.TestingDev }, // Testing Dev
            { "D9E9", OmahaChannel.TestingDev }, // Testing Dev
            { "D9D3", OmahaChannel.TestingDev }, // Testing Dev
            { "D94E", OmahaChannel.TestingDev } // Testing Dev
        };

        /// <summary>
        /// This must stay below the dictionary it reads. Static fields initialize in textual order,
        /// so moving it above would read a null map when the type loads.
        /// </summary>
        private static readonly ISet<string> _idHashesDev =
            _versionHashToDevChannel.Keys.Select(key => key.Substring(0, 2)).ToHashSet();

        /// <summary>
        /// The two-character "1A" entry matches an id whose version is null or empty, because the
        /// version part of the key is then empty.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, OmahaChannel> _versionHashToProdChannel =
            new Dictionary<string, OmahaChannel>()
        {
            // Prod Channels
            { "1A", OmahaChannel.Prod }, // Prod
            { "1A92", OmahaChannel.Beta }, // Beta
            { "1ABC", OmahaChannel.Dogfood }, // Dogfood
            { "1A51", OmahaChannel.DogfoodCanary }, // Dogfood Canary
            { "1A71", OmahaChannel.EarlyAccess }, // Early Access
            { "1A96", OmahaChannel.Teamfood }, // Teamfood
            
            // Internal Channels
            { "5226", OmahaChannel.InternalDaily }, // Internal Daily
            { "5290", OmahaChannel.InternalWeekly }, // Internal Weekly
            { "521E", OmahaChannel.InternalCandidate }, // Internal Candidate
            { "5259", OmahaChannel.InternalProdMirror }, // Internal P2P
            { "5293", OmahaChannel.InternalExperimental }, // Internal Experimental
            
            // Testing Channels
            { "5878", OmahaChannel.TestingProdDaily }, // Testing Prod Daily
            { "58CB", OmahaChannel.TestingProd }, // Testing Prod
            { "58EE", OmahaChannel.TestingProd }, // Testing Prod
            { "58C4", OmahaChannel.TestingProd }, // Testing Prod
            { "58DA", OmahaChannel.TestingProd }, // Testing Prod
            { "5802", OmahaChannel.TestingProd }, // Testing Prod
            { "495B", OmahaChannel.TestingInternalDaily }, //Testing Internal Daily
            { "49E4", OmahaChannel.TestingInternal }, //Testing Internal
            { "4936", OmahaChannel.TestingInternal }, //Testing Internal
            { "4958", OmahaChannel.TestingInternal }, //Testing Internal
            { "496C", OmahaChannel.TestingInternal }, //Testing Internal
            { "49E6", OmahaChannel.TestingInternal } //Testing Internal
        };
        
        /// <summary>
        /// Same ordering rule as _idHashesDev. This set also includes "1A" from the two-character
        /// key.
        /// </summary>
        private static readonly ISet<string> _idHashesProd =
            _versionHashToProdChannel.Keys.Select(key => key.Substring(0, 2)).ToHashSet();

        /// <summary>
        /// Compute a two character version-unique part of the id hash of the string.
        /// 
        /// For "reasons", Omaha's dev channels have the same GUID as the prod channels.
        /// Ion and Battlestar use the GUIDs to shove it down a prod or dev path. The GUIDs
        /// can be derived from the productId and the version of the channel, but strongly depend
        /// on the version. So e.g. hashing a product id to "XXXXXXXX-XXXX-XXXX-XXXX-XXXXXXXXXXXX" for the prod
        /// channel can give any number of different GUIDs for the dev channels depending on the version.
        /// </summary>
        /// <param name="productId">The string to hash</param>
        /// <param name="md5">md5 algorithm instance</param>
        /// <returns>A 2 character string computed from the hash</returns>
        /// <seealso cref="ComputeCompactHashVersion"/>
        private static string GetIdHash(string productId, MD5 md5)
        {
            // BitConverter gives upper-case byte pairs joined by dashes, e.g. "..-..-1A" for the
            // 16-byte MD5, so the last two characters are the final byte in hex. Only 256 values
            // exist, so different ids can share one.
            var idHash = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(productId)));
            return idHash.Substring(idHash.Length - 2);
        }

        /// <summary>
        /// Produce a string unique per <paramref name="productId" /> and <paramref name="channelVersion"/>.
        ///
        /// With the exception of GUIDs, we use two hex numbers computed from two different strings to produce one of our version hashes.
        ///
        /// See <see cref="GetIdHash"/> for a description of why. 
        /// </summary>
        /// <param name="productId">Prefer a omaha app/product id</param>
        /// <param name="channelVersion">A omaha channel version</param>
        /// <param name="md5"></param>
        /// <returns></returns>
        /// <seealso cref="GetIdHash"/>
        private static string ComputeCompactHashVersion(string productId, string channelVersion, MD5 md5)
        {
            var idHash = GetIdHash(productId, md5);
            var versionHash = "";

            // A null or empty version adds nothing, which leaves a two-character key.
            if (!string.IsNullOrEmpty(channelVersion))
            {
                versionHash = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(channelVersion)));
                versionHash = versionHash.Substring(versionHash.Length - 2);
            }

            // E.g. id hash "1A" and version hash "92" give "1A92", which the prod table maps to
            // Beta.
            return idHash + versionHash;
        }
    }
}
