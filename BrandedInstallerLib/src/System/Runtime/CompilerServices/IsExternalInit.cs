namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// Lets the compiler emit init accessors (records, init-only properties) for net48, whose
    /// framework lacks this marker type.
    /// </summary>
    internal static class IsExternalInit
    {
    }
}
