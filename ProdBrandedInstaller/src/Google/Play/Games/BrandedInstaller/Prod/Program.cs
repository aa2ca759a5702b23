using System;
using Google.Play.Games.BrandedInstaller.Lib;
using Google.Play.Games.WpfUtils;
using System.Threading.Tasks;

namespace Google.Play.Games.BrandedInstaller.Prod
{
    /// <summary>
    /// Process entry point. STAThread is needed because WPF objects must be created on a
    /// single-threaded apartment thread. The service provider is disposed asynchronously before the
    /// entry point's result is returned as the exit code.
    /// </summary>
    internal class Program
    {
        /// <summary>
        /// Main entrypoint for the program.
        /// </summary>
        /// <param name="args">Command line args.</param>
        /// <returns>An error code, with 0 representing success.</returns>
        [STAThread]
        internal static int Main(string[] args)
        {
            // We want to make sure our exceptions are surfaced to the user so we use the
            // DispatcherThreadUtils to run the work framed on the dispatcher thread.
            return DispatcherThreadUtils.RunFramed(async () =>
            {
                // Create an instance of the ProdInstallerServiceProvider; the EntryPoint
                // will be created when requested.
                await using ProdInstallerServiceProvider serviceProvider =
                    new ProdInstallerServiceProvider(System.Windows.Threading.Dispatcher.CurrentDispatcher);

                // Get the EntryPoint and run it with the provided arguments.
                return await serviceProvider.GetService<EntryPoint>().RunAsync(args).
                    ConfigureAwait(false);
            });
        }
    }
}
