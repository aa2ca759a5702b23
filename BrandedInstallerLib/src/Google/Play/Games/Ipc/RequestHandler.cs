namespace Google.Play.Games.Ipc {
/// <summary>
/// Delegate methods that handle incoming requests.
/// </summary>
/// <param name="request">The request.</param>
/// <param name="responder">Responder object used to send a response.</param>
/// <typeparam name="TRequest">The type of request.</typeparam>
/// <typeparam name="TResponse">The type of response to send back to the requester.</typeparam>
/// <typeparam name="TDatagram">
/// The type of datagram that is being used to implement the request and response. This is typically
/// a datagram containing multiple possible message types.
/// </typeparam>
public delegate void RequestHandler<TRequest, TResponse, TDatagram>(
    TRequest request, Responder<TResponse, TDatagram> responder)
    where TDatagram : IDatagram, Google.Protobuf.IMessage<TDatagram>, new();
}
