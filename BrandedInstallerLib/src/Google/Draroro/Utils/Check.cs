using System;

namespace Google.Draroro.Utils
{
    /// <summary>
    /// Checks of an object's own state: a failure means the call came at the wrong time and throws
    /// an InvalidOperationException. Use <see cref="Require"/> for arguments.
    /// </summary>
    public static class Check
    {
        public static void True(bool condition, string message = null)
        {
            if (!condition)
            {
                throw new InvalidOperationException(message ?? "Check failed");
            }
        }

        public static T NotNull<T>(T value, string message = null)
        {
            if (value == null)
            {
                throw new InvalidOperationException(message ?? "Value must not be null");
            }
            return value;
        }
    }
}
