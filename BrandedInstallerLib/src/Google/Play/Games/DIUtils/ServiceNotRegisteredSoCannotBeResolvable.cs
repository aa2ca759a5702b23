namespace Google.Play.Games.DIUtils
{
    /// <summary>
    /// Error is the only member, so no other state can be expressed.
    /// </summary>
    internal enum ServiceNotRegisteredSoCannotBeResolvable
    {
        // This enum indicates an impossible situation (the service has already been registered, so the request for
        // IResolvable should fail).
        Error
    }
}
