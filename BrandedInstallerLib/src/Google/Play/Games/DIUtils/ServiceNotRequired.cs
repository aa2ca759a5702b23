namespace Google.Play.Games.DIUtils
{
    /// <summary>
    /// Error is the only member, so no other state can be expressed.
    /// </summary>
    internal enum ServiceNotRequired
    {
        // This enum indicates an impossible situation (if nothing requires the service, there is no reason to call
        // Resolve).
        Error
    }
}
