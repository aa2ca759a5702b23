using System;
using System.Threading;

namespace Google.Play.Games.Ipc {

/// <summary>
/// Interface of the object that handles a request and sends a response back
/// to the message sender.
/// </summary>
/// <typeparam name="TResponse">The type of message to send back in response to the request.</typeparam>
/// <typeparam name="TDatagram">
/// The type of datagram that is being used to implement the request and response. This is typically
/// a datagram containing multiple possible message types.
/// </typeparam>
public sealed class Responder<TResponse, TDatagram>
    where TDatagram : IDatagram, Google.Protobuf.IMessage<TDatagram>, new() {
  private readonly IpcHandler<TDatagram> _ipcHandler;

  private readonly IResponseAccessor<TResponse, TDatagram> _responseAccessor;
  private readonly Type _originalRequestType;
  private readonly string _requestId;

  private const int NotResponded = 0;
  private const int Responded = 1;

  /// <summary>
  /// The flag is volatile so that the finalizer thread sees the value set by Respond.
  /// </summary>
  private volatile int _responded;

  internal Responder(
      IpcHandler<TDatagram> ipcHandler,
      IResponseAccessor<TResponse, TDatagram> responseAccessor,
      Type originalRequestType,
      string requestId) {
    _ipcHandler = ipcHandler;
    _responseAccessor = responseAccessor;
    _originalRequestType = originalRequestType;
    _requestId = requestId;
  }

  /// <summary>
  /// Sends a response to the original requester of the request being answered.
  /// This should be called only once.
  /// </summary>
  public void Respond(TResponse response) {
    // The check and the flag update happen in one atomic step, so only one of several concurrent
    // calls can send. The flag stays set even if Set or the send below throws, so a retry also
    // throws.
    if (Interlocked.CompareExchange(ref _responded, Responded, NotResponded) == Responded) {
      throw new InvalidOperationException(string.Format(
          "{0} already sent for {1} {2}", typeof(TResponse), _originalRequestType, _requestId));
    }

    TDatagram responseDatagram = new TDatagram();
    responseDatagram.ResponseTo = _requestId;
    // Every response is marked terminal, so each request gets exactly one response datagram.
    responseDatagram.TerminalResponse = true;

    _responseAccessor.Set(responseDatagram, response);

    _ipcHandler.Respond(responseDatagram);
  }

  /// <summary>
  /// Checks whether a response was sent and throws an exception if one wasn't. It is important to
  /// detect this in this way because otherwise the receiver of a request can wait forever for a
  /// response.
  /// </summary>
  ~Responder() {
    // The exception is thrown on the finalizer thread, where an unhandled exception ends the
    // process. That makes an unanswered request fail loudly instead of leaving the requester
    // waiting forever.
    if (_responded == NotResponded) {
      throw new InvalidOperationException(
          $"{typeof(TResponse).Name} not sent for {_originalRequestType.Name} {_requestId}");
    }
  }
}
}
