using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using Google.Play.Games.BrandedInstaller.Lib;
using Google.Play.Games.BrandedInstaller.Lib.Installing;
using Google.Play.Games.BrandedInstaller.Prod;
using Google.Play.Games.WpfUtils;
using Xunit;

namespace BrandedInstaller.Tests
{
    /// <summary>
    /// The start of the program: Program.Main's framed run on the dispatcher thread, and the container
    /// it builds.
    /// </summary>
    public class StartTests
    {
        [Fact]
        public void RunFramedKeepsTheWorkOnTheDispatcherThreadAndReturnsItsResult()
        {
            int result = RunOnNewThread(() =>
            {
                int dispatcherThread = Thread.CurrentThread.ManagedThreadId;
                return DispatcherThreadUtils.RunFramed(async () =>
                {
                    await Task.Delay(10);
                    Assert.Equal(dispatcherThread, Thread.CurrentThread.ManagedThreadId);
                    await Task.Run(() => Thread.Sleep(10));
                    Assert.Equal(dispatcherThread, Thread.CurrentThread.ManagedThreadId);
                    return 7;
                });
            });

            Assert.Equal(7, result);
        }

        [Fact]
        public void RunFramedRethrowsTheExceptionOfTheWork()
        {
            Assert.Throws<InvalidOperationException>(() => RunOnNewThread(() =>
                DispatcherThreadUtils.RunFramed(async () =>
                {
                    await Task.Delay(10);
                    throw new InvalidOperationException("failed");
                })));
        }

        /// <summary>
        /// The window's close shuts the dispatcher down while Main's work still has awaits to go
        /// (the container's disposal): they finish off the dispatcher and the result still comes back.
        /// </summary>
        [Fact]
        public void RunFramedReturnsTheResultOfWorkThatOutlivesTheDispatcher()
        {
            int result = RunOnNewThread(() => DispatcherThreadUtils.RunFramed(async () =>
            {
                Dispatcher.CurrentDispatcher.InvokeShutdown();
                await Task.Delay(100);
                return 7;
            }));

            Assert.Equal(7, result);
        }

        [Fact]
        public void ContainerResolvesTheEntryPointAndBothRunners()
        {
            RunOnNewThread(() =>
            {
                using (var serviceProvider = new ProdInstallerServiceProvider(Dispatcher.CurrentDispatcher))
                {
                    Assert.NotNull(serviceProvider.GetService<EntryPoint>());
                    Assert.NotNull(serviceProvider.GetService<InstallerRunner>());
                    Assert.Same(
                        serviceProvider.GetService<IInstallerStateMachine>(),
                        serviceProvider.GetService<IInstallerStateMachine>());
                }

                return 0;
            });
        }

        /// <summary>
        /// Runs on a thread of its own, as Program.Main runs on the process's main thread, so that each
        /// test has its own dispatcher.
        /// </summary>
        private static int RunOnNewThread(Func<int> body)
        {
            int result = 0;
            Exception failure = null;
            var thread = new Thread(() =>
            {
                try
                {
                    result = body();
                }
                catch (Exception e)
                {
                    failure = e;
                }
            });
            thread.Start();
            thread.Join();
            if (failure != null)
            {
                throw failure;
            }

            return result;
        }
    }
}
