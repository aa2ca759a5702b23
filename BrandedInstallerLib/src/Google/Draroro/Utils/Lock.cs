using System;
using System.Threading;

namespace Google.Draroro.Utils
{
    /// <summary>
    /// <c>using (Lock.On(obj)) { ... }</c> holds the monitor of obj for the block, like the lock
    /// statement. The monitor is re-entrant and belongs to the thread, so the block must not await.
    /// </summary>
    public readonly struct Lock : IDisposable
    {
        private readonly object _target;

        private Lock(object target)
        {
            _target = target;
        }

        public static Lock On(object target)
        {
            Monitor.Enter(target);
            return new Lock(target);
        }

        public void Dispose()
        {
            Monitor.Exit(_target);
        }
    }
}
