using System;
using System.Threading;
using System.Threading.Tasks;
using Google.Draroro.Utils;
using Google.Play.Games.Logging;

namespace Google.Play.Games.Ipc {
/// <summary>
/// Writes and reads byte arrays according to the following protocol:
/// 1) write 4 bytes as a big-endian representation of the size of the byte array
/// 2) write the byte array content
/// Reading should be nearly the same but in the reverse order. The IsLittleEndian boolean in the
/// BitConverter is used to switch between endians.
/// </summary>
public class BigEndianSizePrefixedWireProtocol : IMessageWireProtocol<byte[]> {
  private readonly Logger _log;
  /// <summary>
  /// The length prefix is an Int32, so it always takes exactly 4 bytes, and both ends must use the
  /// same size.
  /// </summary>
  private const int ReservedBytesForFrameLength = 4;

  /// <param name="log">The logger in use.</param>
  public BigEndianSizePrefixedWireProtocol(Logger log) {
    _log = Require.NotNull(log);
  }

  /// <summary>
  /// Writes a byte array to the pipe server using the big-endian sized prefixed wire protocol.
  /// </summary>
  /// <param name="connection">The open message connection.</param>
  /// <param name="bytes">The bytes to write.</param>
  /// <param name="token">The token to cancel the write.</param>
  public async Task WriteAsync(
      IMessageTransport connection, byte[] bytes, CancellationToken token) {
    Require.NotNull(connection);
    Require.NotNull(bytes);

    // Per protocol write the length of the byte array in big-endian format (most significant byte
    // is sent first). Depending on the machine, it may need to be reversed for endian
    // correctness.
    var frameLengthBuffer = BitConverter.GetBytes(bytes.Length);
    // A 300-byte array is sent as 00 00 01 2C. On a little-endian machine GetBytes yields 2C 01 00
    // 00, so it is reversed first.
    if (BitConverter.IsLittleEndian) {
      Array.Reverse(frameLengthBuffer);
    }

    // Write the byte array frame length followed by the actual byte array.
    await connection.WriteAsync(frameLengthBuffer, token);
    // The prefix and the body go out as two separate writes. A reader must not expect both to
    // arrive in a single read.
    await connection.WriteAsync(bytes, token);
  }

  /// <summary>
  /// Reads a byte array from the pipe client using the big-endian sized prefixed wire protocol.
  /// </summary>
  /// <param name="connection">The open message connection.</param>
  /// <param name="token">The token to cancel the read.</param>
  /// <exception cref="IpcException">If the connection has been closed</exception>
  /// <returns>A task resolving to the bytes read.</returns>
  public async Task<byte[]> ReadAsync(
      IMessageTransport connection, CancellationToken token) {
    Require.NotNull(connection);

    // First, read the buffer size. This should exactly match ReservedBytesForFrameLength.
    var frameLengthBuffer = new byte[ReservedBytesForFrameLength];
    if (!(await FillBufferAsync(connection, frameLengthBuffer, token))) {
      throw new IpcException("connection is closed");
    }

    // Check whether big-endian order is correct, swap order if needed.
    if (BitConverter.IsLittleEndian) {
      Array.Reverse(frameLengthBuffer);
    }

    // Convert big endian bytes to integer
    int frameLength = BitConverter.ToInt32(frameLengthBuffer, 0);
    _log.Info($"Reading incoming message with frame buffer size: {frameLength}");
    // A prefix with its top bit set decodes as negative, and allocating that would throw.
    // Rejecting it here reports the problem as an IpcException instead.
    if (frameLength < 0) {
      throw new IpcException($"Invalid frame length: {frameLength}");
    }

    // After reading the byte array size, allocate a new array and read the actual content.
    var buffer = new byte[frameLength];
    // With a zero length, FillBufferAsync reads nothing and returns true, so an empty message
    // comes back as an empty array.
    if (!(await FillBufferAsync(connection, buffer, token))) {
      throw new IpcException("Stream is closed");
    }

    return buffer;
  }

  /// <summary>
  /// Copies bytes from the connection into buffer.
  /// </summary>
  /// <returns>true, if the buffer was filled, false if the stream ended first.</returns>
  private async Task<bool> FillBufferAsync(
      IMessageTransport connection, byte[] buffer, CancellationToken token) {
    int offset = 0;
    // ReadAsync may return fewer bytes than asked for, so keep reading until the buffer is full.
    while (offset < buffer.Length) {
      var bytesRead =
          await connection.ReadAsync(buffer, offset, buffer.Length - offset, token);
      // A result of zero or less means end of stream. Any partially filled buffer is discarded.
      if (bytesRead <= 0) {
        // Stream ended
        return false;
      }
      offset += bytesRead;
    }

    return true;
  }
}
}
