using System;
using Google.Draroro.Utils;
using Google.Protobuf;

namespace Google.Play.Games.Ipc {
public sealed partial class IpcHandler<TDatagram> {
  /// <summary>
  /// Sends the next datagram of the outbox; <see cref="SentMessage" /> ends the write and calls
  /// this again until the outbox is empty. The frame is the 4-byte payload length in native byte
  /// order followed by the payload, as <see cref="ReceivedFrameLength" /> reads it, written in one
  /// call so that the reader finds the whole payload once it has the length.
  /// </summary>
  private void DoOutboxWorkerWork() {
    byte[] frame;
    using (Lock.On(_mutex)) {
      if (_outbox.Count == 0 || _connectionState != ConnectionState.Working) {
        _outboxWorkerActive = false;
        return;
      }

      byte[] payload = _outbox.Dequeue().ToByteArray();
      frame = new byte[sizeof(int) + payload.Length];
      BitConverter.GetBytes(payload.Length).CopyTo(frame, 0);
      payload.CopyTo(frame, sizeof(int));
    }

    IAsyncResult asyncResult;
    try {
      asyncResult = _outStream.BeginWrite(frame, 0, frame.Length, null, null);
    } catch (Exception ex) {
      InvalidateForException(ex, "beginSend");
      return;
    }

    // The write is ended before the sender goes on, as a pipe write that fits the pipe's buffer
    // is on Windows: a datagram sent just before the pipe is closed (the elevated process's last
    // status before it exits) is then not lost where the write would still be pending.
    SentMessage(asyncResult);
  }
}
}
