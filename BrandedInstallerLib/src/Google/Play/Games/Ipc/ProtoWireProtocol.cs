/*
 * Adapts a byte-array wire protocol to protobuf messages of type T, leaving all framing to the
 * inner protocol. A write serializes the message and hands the bytes on. A read takes exactly one
 * frame from the inner protocol and parses it. Parse failures are logged and returned as null,
 * while exceptions raised by the inner protocol or the transport propagate to the caller.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Google.Draroro.Utils;
using Google.Play.Games.Logging;
using Google.Protobuf;

namespace Google.Play.Games.Ipc {
/// <summary>
/// Given a message wire protocol for byte[], implements an IMessageWireProtocol for
/// proto messages.
/// </summary>
public class ProtoWireProtocol<T> : IMessageWireProtocol<T>
    where T : class, IMessage<T> {
  private readonly Logger _log;
  private readonly IMessageWireProtocol<byte[]> _bytesWireProtocol;
  private readonly MessageParser<T> _protoMessageParser;

  public ProtoWireProtocol(
      Logger log, IMessageWireProtocol<byte[]> bytesWireProtocol, MessageParser<T> protoMessageParser) {
    _log = Require.NotNull(log);
    _bytesWireProtocol = Require.NotNull(bytesWireProtocol);
    _protoMessageParser = Require.NotNull(protoMessageParser);
  }

  public async Task WriteAsync(IMessageTransport connection, T protoMessage, CancellationToken token) {
    Require.NotNull(connection);
    Require.NotNull(protoMessage);

    // The whole message is serialized before the inner protocol frames and writes it.
    await _bytesWireProtocol.WriteAsync(connection, protoMessage.ToByteArray(), token);
  }

  public async Task<T> ReadAsync(IMessageTransport connection, CancellationToken token) {
    Require.NotNull(connection);

    var bytes = await _bytesWireProtocol.ReadAsync(connection, token);

    try {
      return _protoMessageParser.ParseFrom(bytes);
    } catch (InvalidProtocolBufferException e) {
      _log.Error($"Unable to parse proto successfully: {e}");
      // Null means a frame arrived but did not parse as T, so callers must check for it.
      return null;
    }
  }
}
}
