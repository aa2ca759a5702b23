using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace Google.Play.Games.WpfUtils {
/// <summary>
/// Runs asynchronous work framed on the current thread's dispatcher, so that the work and its
/// continuations run on the dispatcher thread and its exceptions surface to the caller.
/// </summary>
public static class DispatcherThreadUtils {
  /// <summary>
  /// Runs <paramref name="asyncBody" /> on the current thread's dispatcher and pushes a frame until
  /// it completes.
  /// </summary>
  /// <returns>The result of the work; its exception is rethrown.</returns>
  public static int RunFramed(Func<Task<int>> asyncBody) {
    Dispatcher dispatcher = Dispatcher.CurrentDispatcher;
    var frame = new DispatcherFrame();
    Task<int> task = null;
    // Only the (priority, delegate) forms of BeginInvoke are used: they are the ones every
    // WindowsBase implementation provides.
    dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() => {
      SynchronizationContext previous = SynchronizationContext.Current;
      SynchronizationContext.SetSynchronizationContext(new FramedSynchronizationContext(dispatcher));
      try {
        task = asyncBody();
      } catch (Exception ex) {
        task = Task.FromException<int>(ex);
      } finally {
        SynchronizationContext.SetSynchronizationContext(previous);
      }
      task.ContinueWith(_ => {
        frame.Continue = false;
        // The frame is only re-examined when the dispatcher processes an item: queue one, unless
        // the dispatcher has shut down (which ends the frame too).
        if (!dispatcher.HasShutdownStarted) {
          dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() => { }));
        }
      }, TaskScheduler.Default);
    }));
    Dispatcher.PushFrame(frame);
    return task.GetAwaiter().GetResult();
  }

  /// <summary>
  /// Posts continuations back to the dispatcher thread while it runs.
  /// </summary>
  private sealed class FramedSynchronizationContext : SynchronizationContext {
    private readonly Dispatcher _dispatcher;

    public FramedSynchronizationContext(Dispatcher dispatcher) {
      _dispatcher = dispatcher;
    }

    public override void Post(SendOrPostCallback d, object state) {
      // A dispatcher that has begun shutting down runs nothing more (the window has closed):
      // the work still pending finishes on the thread pool.
      if (_dispatcher.HasShutdownStarted) {
        base.Post(d, state);
        return;
      }
      _dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() => {
        SynchronizationContext previous = Current;
        SetSynchronizationContext(this);
        try {
          d(state);
        } finally {
          SetSynchronizationContext(previous);
        }
      }));
    }

    public override void Send(SendOrPostCallback d, object state) {
      if (_dispatcher.CheckAccess()) {
        d(state);
      } else {
        _dispatcher.Invoke(DispatcherPriority.Send, d, state);
      }
    }

    public override SynchronizationContext CreateCopy() => this;
  }
}
}
