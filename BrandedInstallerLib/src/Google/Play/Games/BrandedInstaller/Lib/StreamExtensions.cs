/*
 * Adds a helper that keeps reading from a stream until a byte array is completely filled, since a
 * single ReadAsync may return fewer bytes than requested.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Google.Play.Games.BrandedInstaller.Lib
{
    public static class StreamExtensions
    {
        public static async Task<bool> FillBufferAsync(
            this Stream stream,
            byte[] buffer,
            CancellationToken token = default)
        {
            int offset = 0;
            while (offset < buffer.Length)
            {
                int read = await stream.ReadAsync(buffer, offset, buffer.Length - offset, token);
                // A read of zero means the stream ended early, so false is returned with the
                // buffer only partly filled. An empty buffer skips the loop and yields true.
                if (read <= 0)
                {
                    return false;
                }

                offset += read;
            }

            return true;
        }
    }
}
