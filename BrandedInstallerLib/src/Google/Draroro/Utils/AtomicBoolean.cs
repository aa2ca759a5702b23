using System.Threading;

namespace Google.Draroro.Utils
{
    /// <summary>
    /// A bool that threads can test and set in one atomic step. Starts false.
    /// </summary>
    public sealed class AtomicBoolean
    {
        private int _value;

        /// <summary>
        /// Sets the value to <paramref name="update"/> only if it currently equals
        /// <paramref name="expect"/>. Returns whether it did.
        /// </summary>
        public bool CompareAndSet(bool expect, bool update)
        {
            var expected = expect ? 1 : 0;
            return Interlocked.CompareExchange(ref _value, update ? 1 : 0, expected) == expected;
        }
    }
}
