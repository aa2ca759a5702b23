/*
 * Reads a tag embedded in the running executable's own file and parses it into a
 * BattlestarBrandedInstallerTag. The constructor starts the work at once and GetTagAsync hands
 * back that same task, so parsing runs once per instance and every caller shares its result.
 * Parsing finds the certificate region through PeHeader and scans it for a fixed twelve-character
 * marker. It then reads a two-byte big-endian length and that many ASCII bytes, and decodes them
 * as URL-safe Base64 into protobuf bytes. Any failure is logged as a warning and produces null
 * rather than an exception.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Google.Draroro.Shared.V1;
using Google.Play.Games.InstallerTools;
using Google.Play.Games.Logging;

namespace Google.Play.Games.BrandedInstaller.Lib
{
    public class TagReader
    {
        private static readonly Logger _log = Logger.ForEnclosingType();

        readonly Task<BattlestarBrandedInstallerTag> _task;

        public Task<BattlestarBrandedInstallerTag> GetTagAsync()
        {
            return _task;
        }

        public TagReader()
        {
            _task = RetrieveTagAsync();
        }

        private static async Task<BattlestarBrandedInstallerTag> RetrieveTagAsync()
        {
            // ConfigureAwait(false) keeps the continuation off the constructing thread's
            // synchronization context, such as a UI thread.
            return await ParseTagAsync().ConfigureAwait(false);
        }

        private static async Task<BattlestarBrandedInstallerTag> ParseTagAsync()
        {
            _log.Info($"Parsing tag data");
            try
            {
                // The file is opened read-only with FileShare.Read, so other readers of the
                // running executable are not blocked.
                using (FileStream fs = File.Open(Assembly.GetEntryAssembly().Location, FileMode.Open, FileAccess.Read,
                    FileShare.Read))
                {
                    if (!await TrySeekToStartOfOmahaTagAsync(fs))
                    {
                        _log.Warn($"Could not locate the tag region");
                        return null;
                    }

                    string tagValue = await ReadTagAsync(fs);

                    // Failed length or body reads and an empty tag all end here with null.
                    if (tagValue == null || tagValue == "")
                    {
                        _log.Warn($"Encountered invalid format");
                        return null;
                    }

                    if (!TryConvertFromBase64UrlSafe(tagValue, out var tagBytes))
                    {
                        _log.Warn($"Encountered invalid encoding");
                        return null;
                    }

                    // Protobuf parse errors are caught below and also yield null.
                    return BattlestarBrandedInstallerTag.Parser.ParseFrom(tagBytes);
                }
            }
            catch (Exception e)
            {
                _log.Warn($"Encountered parsing error:{Environment.NewLine}{e:full}");
                return null;
            }
        }

        private static async Task<bool> TrySeekToStartOfOmahaTagAsync(FileStream fs)
        {
            var myPeHeader = new PeHeader(fs);

            // The scan starts at the certificate region's offset, so the marker is searched for
            // only inside that region.
            fs.Seek((long) myPeHeader.CertificatesPosition, SeekOrigin.Begin);

            var omahaMagicKeyLength = "Gact2.0Omaha".Length;
            var nextOmahaMagicKeyCharIndex = 0;

            var singleByteBuffer = new byte[1];

            uint bytesRead = 0;
            while (nextOmahaMagicKeyCharIndex < omahaMagicKeyLength)
            {
                // bytesRead caps the scan at CertificatesSize bytes, so a file without the marker
                // returns false once the region is exhausted instead of reading to the end of the
                // file.
                if (bytesRead >= myPeHeader.CertificatesSize)
                {
                    return false;
                }

                if (!await fs.FillBufferAsync(singleByteBuffer))
                {
                    return false;
                }

                ++bytesRead;

                if (singleByteBuffer[0] == "Gact2.0Omaha"[nextOmahaMagicKeyCharIndex])
                {
                    ++nextOmahaMagicKeyCharIndex;
                }
                else
                {
                    // A mismatch restarts the match, with the mismatching byte as a new start when
                    // it is the first character. That is enough for this marker because its first
                    // character 'G' does not occur again within it.
                    nextOmahaMagicKeyCharIndex = singleByteBuffer[0] == "Gact2.0Omaha"[0] ? 1 : 0;
                }
            }

            // On success the stream sits right after the last marker byte, which is where
            // ReadTagAsync expects the length bytes.
            return true;
        }

        private static async Task<string> ReadTagAsync(FileStream fs)
        {
            int tagLength = await ReadTagLengthAsync(fs);
            if (tagLength <= 0)
            {
                return null;
            }

            var battlestarBrandedInstallerTagBytes = new byte[tagLength];
            if (!await fs.FillBufferAsync(battlestarBrandedInstallerTagBytes))
            {
                return null;
            }

            return Encoding.ASCII.GetString(battlestarBrandedInstallerTagBytes);
        }

        private static async Task<int> ReadTagLengthAsync(FileStream fs)
        {
            var tagSizeBytes = new byte[2];

            if (!await fs.FillBufferAsync(tagSizeBytes))
            {
                return -1;
            }

            // The first byte is the high byte, so bytes 0x01 and 0x2C give 300. The range is 0 to
            // 65535, and -1 signals a short read.
            return tagSizeBytes[0] << 8 | tagSizeBytes[1];
        }

        private static bool TryConvertFromBase64UrlSafe(string base64UrlSafe, out byte[] bytes)
        {
            // Add padding (if needed).
            int groups = (base64UrlSafe.Length + 3) / 4;
            // groups rounds the length up to a multiple of four: length 22 gives 6 groups, so
            // PadRight appends two '=' to reach 24. Before that, '-' and '_' are mapped back to
            // the standard Base64 characters '+' and '/'.
            string padded = base64UrlSafe
                .Replace('-', '+')
                .Replace('_', '/')
                .PadRight(groups * 4, '=');

            try
            {
                // Malformed input makes FromBase64String throw, and the catch turns that into
                // false with null bytes.
                bytes = Convert.FromBase64String(padded);
                return true;
            }
            catch
            {
                bytes = null;
                return false;
            }
        }
    }
}
