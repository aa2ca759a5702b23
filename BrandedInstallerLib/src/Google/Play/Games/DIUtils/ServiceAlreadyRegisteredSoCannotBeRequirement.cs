namespace Google.Play.Games.DIUtils
{
    /// <summary>
    /// Error is the only member, so no other state can be expressed.
    /// </summary>
    internal enum ServiceAlreadyRegisteredSoCannotBeRequirement
    {
        // This enum indicates an impossible situation (the service hasn't been registered yet, so the original request
        // for the service should fail, so there should be no request for IRequirement yet).
        Error
    }
}
