/*
 * Declares a Jab compile-time dependency-injection module for the installer, whose attributes list
 * the types the generated provider can build and their lifetimes.
 */
using System.Windows.Threading;
using Google.Play.Games.BrandedInstaller.Lib.Crash;
using Google.Play.Games.BrandedInstaller.Lib.Installing;
using Google.Play.Games.BrandedInstaller.Lib.Metrics;
using Google.Play.Games.BrandedInstaller.Lib.Folder;
using Google.Play.Games.BrandedInstaller.Lib.Ipc;
using Google.Play.Games.BrandedInstaller.Lib.Launcher;
using Google.Play.Games.BrandedInstaller.Lib.Phenotype;
using Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl;
using Google.Play.Games.BrandedInstaller.Lib.ViewModels;
using Google.Play.Games.BrandedInstaller.Lib.Views;
using Google.Play.Games.CrashReport;
using Google.Play.Games.Gateway;
using Jab;
using Google.Play.Games.WpfUtils.Navigation;

namespace Google.Play.Games.BrandedInstaller.Lib
{
    // Import brings in the registrations of IStateMachineServiceProvider. Singleton types share
    // one instance per provider: the crash reporter, the crash monitor, the feedback uploader, the
    // gRPC channel creator and the dispatcher. CrashMonitor's loaded-library handle and monitoring
    // flag therefore live as long as the provider. Transient types, including every page and view
    // model listed, are built anew on each resolve.
    [ServiceProviderModule]
    [Import(typeof(IStateMachineServiceProvider))]
    [Singleton(typeof(ICrashReporter), typeof(CrashReport.CrashReporter))]
    [Singleton(typeof(ICrashMonitor), typeof(CrashMonitor))]
    [Transient(typeof(App))]
    [Transient(typeof(EntryPoint))]
    [Transient(typeof(ErrorPage))]
    [Transient(typeof(ErrorPageViewModel))]
    [Singleton(typeof(FeedbackUploader))]
    [Singleton(typeof(GrpcChannelCreator))]
    [Transient(typeof(IInstallFolderFixer), typeof(InstallFolderFixer))]
    [Transient(typeof(INavigationController), typeof(NavigationController))]
    [Transient(typeof(IUrlLauncher), typeof(UrlLauncher))]
    [Transient(typeof(InstallerRunner))]
    [Transient(typeof(InstallCompletePage))]
    [Transient(typeof(InstallCompletePageViewModel))]
    [Transient(typeof(InstallProgressPage))]
    [Transient(typeof(InstallProgressPageViewModel))]
    [Transient(typeof(IpcDispatcherService))]
    [Transient(typeof(LandingPage))]
    [Transient(typeof(LandingPageViewModel))]
    [Transient(typeof(LogFileManager))]
    [Transient(typeof(MainProcessRunner))]
    [Transient(typeof(MainWindow))]
    [Transient(typeof(MainWindowViewModel))]
    [Transient(typeof(SendFeedbackButtonViewModel))]
    [Transient(typeof(SplashPage))]
    [Transient(typeof(SplashPageViewModel))]
    [Transient(typeof(TagReader))]
    [Transient(typeof(FileEntryExtractor))]
    [Transient(typeof(GrpcNativeLibraryLoader))]
    [Singleton(typeof(Dispatcher), Instance = "MainThreadDispatcher")]
    public interface IInstallerServiceProvider
    {
        // Jab does not construct the Dispatcher registration's Instance. It reads it from this
        // member and returns that object for every Dispatcher request.
        Dispatcher MainThreadDispatcher { get; }
    }
}
