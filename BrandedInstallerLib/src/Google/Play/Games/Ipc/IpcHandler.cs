using System;
using System.Collections.Generic;
using System.IO.Pipes;
using System.Text;
using System.Threading.Tasks;
using Google.Draroro.Utils;
using Google.Play.Games.Logging;
using Google.Protobuf;

namespace Google.Play.Games.Ipc {
/// <summary>
/// Runs the core state management and message processing logic for controllers. This is a lower
/// level abstraction that is independent of the specific message types. It isn't specifically
/// related to player controller messaging any types - it just treats messages as opaque data.
/// </summary>
public sealed partial class IpcHandler<TDatagram> : IIpcDispatcher<TDatagram>
    where TDatagram : IDatagram, IMessage<TDatagram>, new() {
  private static readonly Logger _log = Logger.ForEnclosingType();

  private readonly PipeStream _inStream;
  private readonly PipeStream _outStream;

  private readonly MessageParser<TDatagram> _datagramParser;

  private readonly object _mutex;

  private bool _requireHandshake;

  /// <summary>
  /// Number that is used to generate one-off request ids.
  /// See <see cref="GetNewRequestIdLocked" />.
  /// </summary>
  private int _nextRequestId = 1;

  /// <summary>
  /// Outstanding requests by their request ids, sent by this controller and
  /// awaiting a response.
  /// </summary>
  private readonly Dictionary<string, Func<TDatagram, bool>> _ongoingRequests =
      new Dictionary<string, Func<TDatagram, bool>>();

  /// <summary>
  /// Current request handlers keyed by the type of request they accept.
  /// </summary>
  private readonly Dictionary<int, Action<TDatagram>> _requestHandlers =
      new Dictionary<int, Action<TDatagram>>();

  /// <summary>
  /// Responses that are waiting to be sent.
  /// </summary>
  private readonly Queue<TDatagram> _outbox = new Queue<TDatagram>();

  /// <summary>
  /// The general state of this controller.
  /// </summary>
  private enum ConnectionState {
    /// <summary>
    /// The handler is being initialized and no operations are ongoing.
    /// </summary>
    Idle,
    /// <summary>
    /// The handler is performing a handshake to ensure the pipes are ready for
    /// connection.
    /// </summary>
    Handshaking,
    /// <summary>
    /// Normal working state; data can be transmitted.
    /// </summary>
    Working,
    /// <summary>
    /// The controller should be ready to dispose this IPC handler and pipes.
    /// </summary>
    Invalidated
  };

  /// <summary>
  /// The general state of this controller.
  /// </summary>
  private volatile ConnectionState _connectionState;

  private const string Sync = "Battlestar";

  private bool _outboxWorkerActive;
  private bool _disposed;

  /// <summary>
  /// Instantiates a new IPC handler for an existing pair of pipes.
  /// </summary>
  /// <param name="inStream">The pipe used to read messages.</param>
  /// <param name="outStream">The pipe used to write messages.</param>
  /// <param name="datagramParser">The parser to use for datagrams sent over these pipes.</param>
  /// <param name="requireHandshake">Require a "Battlestar" message handshake over the input and
  /// output streams to verify they are each connected before doing any IPC-related communications.
  /// This is here for backwards compatibility while we transition to a new IPCHandler
  /// that doesn't require a handshake. New code using IpcHandler should set this to
  /// false to establish ipc communication without a handshake.</param>
  public IpcHandler(
      PipeStream inStream,
      PipeStream outStream,
      MessageParser<TDatagram> datagramParser,
      bool requireHandshake = true) {
    if (!inStream.CanRead) {
      throw new ArgumentException("inStream must have CanRead == true", nameof(inStream));
    }
    if (!outStream.CanWrite) {
      throw new ArgumentException("outStream must have CanWrite == true", nameof(outStream));
    }

    _inStream = inStream;
    _outStream = outStream;
    _datagramParser = datagramParser;
    _requireHandshake = requireHandshake;

    _mutex = new object();
  }

  /// <summary>
  /// Whether the pipes are invalidated and not available for use anymore. If this is true then they
  /// need to be disposed and a new set of pipes created to reconnect.
  /// </summary>
  public bool IsInvalidated => _connectionState == ConnectionState.Invalidated;

  /// <summary>
  /// An event fired when the pipes have become invalidated.
  /// </summary>
  public event EventHandler Invalidated;

  #region Handle IPC and pipe state -- should be independent of particular messages

  private void Invalidate() {
    bool alreadyInvalidated;
    using (Lock.On(_mutex)) {
      alreadyInvalidated = _connectionState == ConnectionState.Invalidated;
      _connectionState = ConnectionState.Invalidated;
    }

    if (!alreadyInvalidated) {
      // Only fire the event one time because the handler is only meant to be used once.
      Invalidated?.Invoke(this, EventArgs.Empty);
    }
  }

  private void InvalidateForReason(string reason) {
    _log.Warn($"{reason}");

    // Perhaps there should be some larger-scale recovery mechanism? For now, just bail on this PC
    // pair, and the CC must re-initiate.
    _log.Warn($"Invalidating pipes.");
    Invalidate();
  }

  private void InvalidateForException(Exception ex, string eventForMessageOutput) {
    _log.Error(
        $"Pipe I/O exception during {eventForMessageOutput} for {Environment.CommandLine}:",
        $"{ex:full}");
    // Perhaps there should be some larger-scale recovery mechanism? For now, just bail on this PC
    // pair, and the CC must re-initiate.
    _log.Error($"Invalidating pipes.");
    Invalidate();
  }

  /// <summary>
  /// Begin the handshake process to prepare the connection, starting a thread for doing this.
  /// </summary>
  public void StartHandshake() {
    using (Lock.On(_mutex)) {
      if (_connectionState != ConnectionState.Idle) {
        // This should never happen.
        throw new InvalidOperationException("Handshake already started");
      }
      _connectionState = ConnectionState.Handshaking;
    }

    Task.Run(DoHandshake);
  }

  private void DoHandshake() {
    if (_connectionState != ConnectionState.Handshaking) {
      // State changed while this task was getting scheduled?
      return;
    }

    // Handshake is one of the first things to do, before other inbox/outbox work.
    if (_requireHandshake) {
      try {
        // Send the sync byte sequence.
        byte[] syncSendBuffer = ASCIIEncoding.ASCII.GetBytes(Sync);
        int syncBytesLength = syncSendBuffer.Length;
        _outStream.Write(syncSendBuffer, 0, syncBytesLength);

        // Check for an identical sync byte sequence on the input pipe, in response.
        byte[] syncReceiveBuffer = new byte[syncBytesLength];
        int bytesRead = _inStream.Read(syncReceiveBuffer, 0, syncBytesLength);
        if (bytesRead != syncBytesLength ||
            ASCIIEncoding.ASCII.GetString(syncReceiveBuffer) != Sync) {
          InvalidateForReason(
              $"Pipe handshake failed for {Environment.CommandLine}: got from the remote end \"" +
              Encoding.ASCII.GetString(syncReceiveBuffer, 0, bytesRead) + "\"");
          return;
        }
      } catch (Exception ex) {
        InvalidateForException(ex, "handshake");
        return;
      }
      _log.Info("Handshake completed");
    }

    using (Lock.On(_mutex)) {
      // State could have been invalidated while waiting, so ensure we have the expected state.
      if (_connectionState != ConnectionState.Handshaking) {
        return;
      }
      _connectionState = ConnectionState.Working;

      StartOutboxWorkerIfNeededLocked();
    }

    DoInboxWorkerWork();
  }

  #endregion

  #region IDispatcher -- API for making asynchronous requests and receiving notifications.

  /// <summary>
  /// Issues a request to the other end of the pipe.
  /// If a response comes in before this controller is quit, the callback
  /// lambda will be called with the response.
  /// This method should be called only from the main thread.
  /// </summary>
  /// <param name="ipcMethod">
  /// Method object containing an accessors for the request datagram and response datagram.
  /// </param>
  /// <param name="request">The request.</param>
  /// <param name="callback">
  /// A function to be called when a response is received.
  /// </param>
  /// <typeparam name="TRequest">
  /// The type of request to make.
  /// </typeparam>
  /// <typeparam name="TResponse">
  /// The type of response this request expects to receive.
  /// </typeparam>
  public void Request<TRequest, TResponse>(
      IIpcMethod<TRequest, TResponse, TDatagram> ipcMethod,
      TRequest request,
      Action<TResponse> callback) {
    using (Lock.On(_mutex)) {
      if (IsInvalidated) {
        return;
      }

      string requestId = GetNewRequestIdLocked();
      TDatagram requestDatagram = new TDatagram();
      requestDatagram.RequestId = requestId;

      ipcMethod.RequestAccessor.Set(requestDatagram, request);

      _ongoingRequests[requestId] = responseDatagram => {
        TResponse response = ipcMethod.ResponseAccessor.Get(responseDatagram);
        if (response == null) {
          return false;
        }
        callback(response);
        return true;
      };

      _log.Info(
          $"Scheduling to send request (id={requestId}) of case",
          $"{requestDatagram.RequestBodyType}");

      SendLocked(requestDatagram);
    }
  }

  /// <summary>
  /// Generates a unique request id that being used for net-new one-off requests
  /// that do no have a persisted id.
  ///
  /// Takes the next available id while accounting for wraparound.
  /// e.g. Start a 1. When we reach max int take max int, set subsequent values to 1
  ///
  /// If you use up all of your values by making > 2^32 requests (yikes), you
  /// will get stuck in a performance loop while we pick up the values again and check for id's
  /// in our HashMap[id -> request info]. Investigation obviously needed if we run into this.
  /// </summary>
  /// <returns>The unique request id.</returns>
  private string GetNewRequestIdLocked() {
    // Since we generally only allow one outstanding request, the _ongoingRequests should be
    // empty.  But this line doesn't hurt.
    while (_ongoingRequests.Count >= int.MaxValue - 1) {  // Reserve one for MaxValue.
      throw new InvalidOperationException("Too many requests");
    }

    string requestId;
    do {
      requestId = _nextRequestId.ToString();
      _nextRequestId = _nextRequestId == int.MaxValue ? 1 : _nextRequestId + 1;
    } while (_ongoingRequests.ContainsKey(requestId));
    return requestId;
  }

  /// <summary>
  /// Routes a response from the other pipe end to the appropriate registered callback.
  /// </summary>
  /// <param name="responseDatagram">The response datagram.</param>
  private void HandleReceivedResponse(TDatagram responseDatagram) {
    var requestId = responseDatagram.ResponseTo;

    Func<TDatagram, bool> handler;
    using (Lock.On(_mutex)) {
      if (_ongoingRequests.TryGetValue(requestId, out handler)) {
        if (responseDatagram.TerminalResponse) {
          _ongoingRequests.Remove(requestId);
        }
      }
    }

    if (handler == null) {
      InvalidateForReason(
          $"received a response datagram to a nonexistent request (id={requestId})");
      return;
    }

    if (!handler(responseDatagram)) {
      InvalidateForReason($"invalid response type to request id={requestId}");
    }
  }

  /// <summary>
  /// Registers the callback that will be used when receiving a request of the specified type.
  /// </summary>
  /// <param name="ipcMethod">
  /// Method object containing an accessors for the request datagram and response datagram.
  /// </param>
  /// <param name="requestHandler">
  /// The delegate receiving the request and a responder to send a response back
  /// to the requester.
  /// </param>
  /// <typeparam name="TRequest">The type of request to handle.</typeparam>
  /// <typeparam name="TResponse">The type of response to reply with.</typeparam>
  public void RegisterRequestHandler<TRequest, TResponse>(
      IIpcMethod<TRequest, TResponse, TDatagram> ipcMethod,
      RequestHandler<TRequest, TResponse, TDatagram> requestHandler) {
    int requestBodyType = ipcMethod.RequestAccessor.Type;
    using (Lock.On(_mutex)) {
      if (_requestHandlers.ContainsKey(requestBodyType)) {
        throw new ArgumentException(
            $"A RequestHandler for type {requestBodyType} is already registered");
      }
      _requestHandlers[requestBodyType] = requestDatagram => {
        var request = ipcMethod.RequestAccessor.Get(requestDatagram);
        requestHandler(
            request,
            new Responder<TResponse, TDatagram>(
                this,
                ipcMethod.ResponseAccessor,
                typeof(TRequest),
                requestDatagram.RequestId));
      };
    }
  }

  /// <summary>
  /// Routes a request received from the pipe to the appropriate registered delegate.
  /// </summary>
  private void HandleReceivedRequest(TDatagram requestDatagram) {
    Action<TDatagram> requestHandler;
    using (Lock.On(_mutex)) {
      if (!_requestHandlers.TryGetValue(requestDatagram.RequestBodyType, out requestHandler)) {
        _log.Info(
            $"No request handler for incoming request of case",
            $"{requestDatagram.RequestBodyType}; dropping this request.");
        return;
      }
    }
    requestHandler(requestDatagram);
  }

  /// <summary>
  /// Sends a response to the other end of this pipe.
  /// </summary>
  internal void Respond(TDatagram datagram) {
    using (Lock.On(_mutex)) {
      SendLocked(datagram);
    }
  }

  #endregion

  #region Sending of datagrams by means of a "throttled" outbox

  private void SendLocked(TDatagram datagram) {
    _outbox.Enqueue(datagram);
    StartOutboxWorkerIfNeededLocked();
  }

  /// <summary>
  /// Starts the outbox worker if the conditions are correct and the worker has not been started
  /// yet.
  /// </summary>
  private void StartOutboxWorkerIfNeededLocked() {
    if (_outbox.Count == 0 || _connectionState != ConnectionState.Working ||
        _outboxWorkerActive) {
      return;
    }
    _outboxWorkerActive = true;

    DoOutboxWorkerWork();
  }

  /// <summary>
  /// Callback executed from async write.
  /// </summary>
  private void SentMessage(IAsyncResult ar) {
    try {
      _outStream.EndWrite(ar);
    } catch (Exception ex) {
      InvalidateForException(ex, "endSend");
      return;
    }

    // Since we have a throttled outbox (i.e. only send 1 packet per invocation), we need
    // to call DoOutboxWorkerWork to continue to drain the outbox
    DoOutboxWorkerWork();
  }

  #endregion Sending of datagrams by means of a "throttled" outbox

  #region Receiving datagrams

  private void DoInboxWorkerWork() {
    if (!_inStream.IsConnected) {
      Invalidate();
      return;
    }

    byte[] receiveFrameSizeBuffer = new byte[4];
    try {
      _inStream.BeginRead(
          receiveFrameSizeBuffer,
          0,
          4,
          ReceivedFrameLength,
          receiveFrameSizeBuffer);
    } catch (Exception ex) {
      InvalidateForException(ex, "beginReceive message frame length");
    }
  }

  private void ReceivedFrameLength(IAsyncResult asyncResult) {
    byte[] receiveBuffer = (byte[])asyncResult.AsyncState;

    try {
      int bytesRead = _inStream.EndRead(asyncResult);
      if (!_inStream.IsConnected) {
        Invalidate();
        return;
      }

      if (bytesRead < 4) {
        throw new System.IO.IOException("Did not receive full 4 bytes");
      }

      int frameLength = BitConverter.ToInt32(receiveBuffer, 0);
      if (frameLength < 0) {
        throw new System.IO.IOException($"Invalid frame length: {frameLength}");
      }

      receiveBuffer = new byte[frameLength];
    } catch (Exception ex) {
      InvalidateForException(ex, "endReceive frame length");
      return;
    }

    try {
      _inStream.BeginRead(
          receiveBuffer,
          0,
          receiveBuffer.Length,
          ReceivedDatagram,
          receiveBuffer);
    } catch (Exception ex) {
      InvalidateForException(ex, "beginReceive datagram");
    }
  }

  private void ReceivedDatagram(IAsyncResult asyncResult) {
    TDatagram receivedDatagram;
    try {
      byte[] receiveBuffer = (byte[])asyncResult.AsyncState;


      int bytesRead = _inStream.EndRead(asyncResult);
      if (!_inStream.IsConnected) {
        Invalidate();
        return;
      }

      if (bytesRead < receiveBuffer.Length) {
        throw new System.IO.IOException("Did not get full datagram payload");
      }

      receivedDatagram = _datagramParser.ParseFrom(receiveBuffer);

    } catch (Exception ex) {
      InvalidateForException(ex, "endReceive datagram payload");
      return;
    }
    if (!String.IsNullOrEmpty(receivedDatagram.RequestId)) {
      HandleReceivedRequest(receivedDatagram);
    } else if (!String.IsNullOrEmpty(receivedDatagram.ResponseTo)) {
      HandleReceivedResponse(receivedDatagram);
    } else {
      InvalidateForReason("received datagram missing both request and response identifiers");
    }

    if (!IsInvalidated) {
      DoInboxWorkerWork();
    }
  }

  #endregion

  #region IDisposable -- close the pipes

  public void Dispose() {
    if (_disposed) {
      return;
    }

    Invalidate();

    _inStream.Dispose();
    _outStream.Dispose();
    _disposed = true;
  }

  #endregion
}
}
