using System.Threading;

namespace Google.Draroro.Utils
{
    /// <summary>
    /// An int read and written atomically. A mutable struct: keep it in a non-readonly field and
    /// call it through the field, never through a copy. The default value is 0.
    /// </summary>
    public struct AtomicInteger
    {
        private int _value;

        public int Value
        {
            get => Volatile.Read(ref _value);
            set => Volatile.Write(ref _value, value);
        }

        /// <summary>
        /// Sets the value to <paramref name="value"/> if it is currently less than that, in one
        /// atomic step. Returns whether it was set.
        /// </summary>
        public bool SetIfLessThan(int value)
        {
            while (true)
            {
                var current = Volatile.Read(ref _value);
                if (current >= value)
                {
                    return false;
                }
                if (Interlocked.CompareExchange(ref _value, value, current) == current)
                {
                    return true;
                }
            }
        }
    }
}
