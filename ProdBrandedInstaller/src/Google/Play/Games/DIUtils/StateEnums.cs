namespace Google.Play.Games.DIUtils
{

    /// <summary>
    /// An enum to specify that a service is not registered so can't be resolved.
    /// This is necessary because we can't use a switch for generic types.
    /// </summary>
    internal enum ServiceNotRegisteredSoCannotBeResolvable
    {
        /// <summary>
        /// Each enum has one value. The enum type itself is the marker, and its name states which
        /// registration rule was broken.
        /// </summary>
        Error
    }

    /// <summary>
    /// An enum to specify that a service is already registered so can't be required.
    /// This is necessary because we can't use a switch for generic types.
    /// </summary>
    internal enum ServiceAlreadyRegisteredSoCannotBeRequirement
    {
        Error
    }

    /// <summary>
    /// An enum to specify that a service is not required.
    /// This is necessary because we can't use a switch for generic types.
    /// </summary>
    internal enum ServiceNotRequired
    {
        Error
    }
}
