using System;

namespace Google.Draroro.Utils
{
    /// <summary>
    /// Preconditions on arguments: a failure is the caller's fault and throws an ArgumentException.
    /// Use <see cref="Check"/> for the state of the object itself.
    /// </summary>
    public static class Require
    {
        public static T NotNull<T>(T value, string message = null)
        {
            if (value == null)
            {
                throw new ArgumentNullException(null, message ?? "Value must not be null");
            }
            return value;
        }

        public static void True(bool condition, string message = null)
        {
            if (!condition)
            {
                throw new ArgumentException(message ?? "Requirement not met");
            }
        }

        public static string NotEmpty(string value, string message = null)
        {
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentException(message ?? "Value must not be null or empty");
            }
            return value;
        }
    }
}
