using Microsoft.Extensions.DependencyInjection;
using System.CodeDom.Compiler;
using System.Diagnostics;

namespace Google.Play.Games.BrandedInstaller.Prod;

/// <summary>
/// Dependency injection container that provides services.
/// </summary>
[global::Jab.ServiceProvider]
[global::Jab.Singleton(typeof(global::Google.Play.Games.BrandedInstaller.Lib.IInstallerEnvironment), typeof(global::Google.Play.Games.BrandedInstaller.Prod.ProdInstallerEnvironment))]
[global::Jab.Import(typeof(global::Google.Play.Games.BrandedInstaller.Lib.IInstallerServiceProvider))]
[global::Jab.Import(typeof(global::Google.Play.Games.DIUtils.IDIUtilsServiceProvider))]
[global::Jab.Transient(typeof(global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder), Factory = nameof(ResolveFromFulfillment))]
[GeneratedCode("Jab", "0.12.0.0")]
internal partial class ProdInstallerServiceProvider : global::System.IDisposable, global::System.IAsyncDisposable,
    global::System.IServiceProvider,
    global::Microsoft.Extensions.DependencyInjection.IServiceProviderIsService,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.IInstallerEnvironment>,
    global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.IInstallerEnvironment>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.InstallerPhenotype.IInstallerPhenotypeInterop>,
    global::Jab.IServiceProvider<global::Google.Play.Games.InstallerPhenotype.IInstallerPhenotypeInterop>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.InstallerPhenotype.IInstallerPhenotypeLibrary>,
    global::Jab.IServiceProvider<global::Google.Play.Games.InstallerPhenotype.IInstallerPhenotypeLibrary>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.MutableInstallerState>,
    global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.MutableInstallerState>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.TagReader>,
    global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.TagReader>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Draroro.Utils.SystemNative.IKernel32NativeMethods>,
    global::Jab.IServiceProvider<global::Google.Draroro.Utils.SystemNative.IKernel32NativeMethods>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.GrpcNativeLibraryLoader>,
    global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.GrpcNativeLibraryLoader>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.LogFileManager>,
    global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.LogFileManager>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.CrashReport.ICrashpadInterop>,
    global::Jab.IServiceProvider<global::Google.Play.Games.CrashReport.ICrashpadInterop>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.CrashReport.ICrashReporter>,
    global::Jab.IServiceProvider<global::Google.Play.Games.CrashReport.ICrashReporter>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.Crash.ICrashMonitor>,
    global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.Crash.ICrashMonitor>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.DIUtils.Internal.Hut>,
    global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.Internal.Hut>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.DIUtils.IRequirement<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder>>,
    global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IRequirement<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder>>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.RecorderManager>,
    global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.RecorderManager>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.Gateway.GrpcChannelCreator>,
    global::Jab.IServiceProvider<global::Google.Play.Games.Gateway.GrpcChannelCreator>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.FeedbackUploader>,
    global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.FeedbackUploader>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::System.Windows.Threading.Dispatcher>,
    global::Jab.IServiceProvider<global::System.Windows.Threading.Dispatcher>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.Phenotype.IPhenotypeClient>,
    global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.Phenotype.IPhenotypeClient>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IStartUpHandler>,
    global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IStartUpHandler>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IInstallHandler>>,
    global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IInstallHandler>>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IEndStateHandler>>,
    global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IEndStateHandler>>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.IInstallerStateMachine>,
    global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.IInstallerStateMachine>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder>>,
    global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder>>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder>,
    global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IEndStateHandler>,
    global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IEndStateHandler>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.Ipc.IpcDispatcherService>,
    global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.Ipc.IpcDispatcherService>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.Folder.IInstallFolderFixer>,
    global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.Folder.IInstallFolderFixer>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IInstallLoggingHandler>,
    global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IInstallLoggingHandler>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IInstallHandler>,
    global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IInstallHandler>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.MainWindow>>,
    global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.MainWindow>>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.App>,
    global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.App>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Installing.InstallerRunner>>,
    global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Installing.InstallerRunner>>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.MainProcessRunner>>,
    global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.MainProcessRunner>>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.EntryPoint>,
    global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.EntryPoint>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.Launcher.IUrlLauncher>,
    global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.Launcher.IUrlLauncher>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.SendFeedbackButtonViewModel>,
    global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.SendFeedbackButtonViewModel>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.ErrorPageViewModel>,
    global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.ErrorPageViewModel>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.Views.ErrorPage>,
    global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.Views.ErrorPage>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.DIUtils.IResolvable<global::System.Windows.Navigation.NavigationService>>,
    global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IResolvable<global::System.Windows.Navigation.NavigationService>>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.WpfUtils.Navigation.INavigationController>,
    global::Jab.IServiceProvider<global::Google.Play.Games.WpfUtils.Navigation.INavigationController>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.Installing.InstallerRunner>,
    global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.Installing.InstallerRunner>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.InstallCompletePageViewModel>,
    global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.InstallCompletePageViewModel>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallCompletePage>,
    global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallCompletePage>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.InstallProgressPageViewModel>,
    global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.InstallProgressPageViewModel>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallProgressPage>,
    global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallProgressPage>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.LandingPageViewModel>,
    global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.LandingPageViewModel>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.Views.LandingPage>,
    global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.Views.LandingPage>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.MainProcessRunner>,
    global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.MainProcessRunner>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.MainWindowViewModel>,
    global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.MainWindowViewModel>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.DIUtils.IRequirement<global::System.Windows.Navigation.NavigationService>>,
    global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IRequirement<global::System.Windows.Navigation.NavigationService>>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.WpfUtils.Navigation.INavigationController>>,
    global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.WpfUtils.Navigation.INavigationController>>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.SplashPage>>,
    global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.SplashPage>>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.LandingPage>>,
    global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.LandingPage>>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallProgressPage>>,
    global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallProgressPage>>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallCompletePage>>,
    global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallCompletePage>>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.ErrorPage>>,
    global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.ErrorPage>>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.Views.MainWindow>,
    global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.Views.MainWindow>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.SplashPageViewModel>,
    global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.SplashPageViewModel>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.Views.SplashPage>,
    global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.Views.SplashPage>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.FileEntryExtractor>,
    global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.FileEntryExtractor>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::System.IServiceProvider>,
    global::Jab.IServiceProvider<global::System.IServiceProvider>,
    ProdInstallerServiceProvider.IDirectDependenciesProvider<global::Microsoft.Extensions.DependencyInjection.IServiceProviderIsService>,
    global::Jab.IServiceProvider<global::Microsoft.Extensions.DependencyInjection.IServiceProviderIsService>
{
    private global::System.Windows.Threading.Dispatcher MainThreadDispatcher { get; }

    public ProdInstallerServiceProvider(global::System.Windows.Threading.Dispatcher mainThreadDispatcher)
    {
        MainThreadDispatcher = mainThreadDispatcher;
    }

    private static global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder ResolveFromFulfillment(global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder> resolvable)
    {
        return resolvable.Resolve();
    }

    private global::Google.Play.Games.BrandedInstaller.Prod.ProdInstallerEnvironment? _IInstallerEnvironment;
    global::Google.Play.Games.BrandedInstaller.Lib.IInstallerEnvironment global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.IInstallerEnvironment>.GetService()
    {
        if (_IInstallerEnvironment is null)
        {
            lock (this)
            {
                if (_IInstallerEnvironment is null)
                {
                    _IInstallerEnvironment = new global::Google.Play.Games.BrandedInstaller.Prod.ProdInstallerEnvironment();
                }
            }
        }
        return _IInstallerEnvironment;
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.IInstallerEnvironment>.GetDirectDependencies() => new global::System.Type[] { typeof(global::Google.Play.Games.BrandedInstaller.Prod.ProdInstallerEnvironment) };

    private global::Google.Play.Games.InstallerPhenotype.InstallerPhenotypeInterop? _IInstallerPhenotypeInterop;
    global::Google.Play.Games.InstallerPhenotype.IInstallerPhenotypeInterop global::Jab.IServiceProvider<global::Google.Play.Games.InstallerPhenotype.IInstallerPhenotypeInterop>.GetService()
    {
        if (_IInstallerPhenotypeInterop is null)
        {
            lock (this)
            {
                if (_IInstallerPhenotypeInterop is null)
                {
                    _IInstallerPhenotypeInterop = new global::Google.Play.Games.InstallerPhenotype.InstallerPhenotypeInterop();
                }
            }
        }
        return _IInstallerPhenotypeInterop;
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.InstallerPhenotype.IInstallerPhenotypeInterop>.GetDirectDependencies() => new global::System.Type[] { typeof(global::Google.Play.Games.InstallerPhenotype.InstallerPhenotypeInterop) };

    private global::Google.Play.Games.InstallerPhenotype.InstallerPhenotypeLibrary? _IInstallerPhenotypeLibrary;
    global::Google.Play.Games.InstallerPhenotype.IInstallerPhenotypeLibrary global::Jab.IServiceProvider<global::Google.Play.Games.InstallerPhenotype.IInstallerPhenotypeLibrary>.GetService()
    {
        if (_IInstallerPhenotypeLibrary is null)
        {
            lock (this)
            {
                if (_IInstallerPhenotypeLibrary is null)
                {
                    _IInstallerPhenotypeLibrary = new global::Google.Play.Games.InstallerPhenotype.InstallerPhenotypeLibrary(
                        GetService<global::Google.Play.Games.InstallerPhenotype.IInstallerPhenotypeInterop>());
                }
            }
        }
        return _IInstallerPhenotypeLibrary;
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.InstallerPhenotype.IInstallerPhenotypeLibrary>.GetDirectDependencies() => new global::System.Type[] { typeof(global::Google.Play.Games.InstallerPhenotype.InstallerPhenotypeLibrary), typeof(global::Google.Play.Games.InstallerPhenotype.IInstallerPhenotypeInterop) };

    private global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.MutableInstallerState? _MutableInstallerState;
    global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.MutableInstallerState global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.MutableInstallerState>.GetService()
    {
        if (_MutableInstallerState is null)
        {
            lock (this)
            {
                if (_MutableInstallerState is null)
                {
                    _MutableInstallerState = new global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.MutableInstallerState();
                }
            }
        }
        return _MutableInstallerState;
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.MutableInstallerState>.GetDirectDependencies() => new global::System.Type[] { };

    global::Google.Play.Games.BrandedInstaller.Lib.TagReader global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.TagReader>.GetService()
    {
        var service = new global::Google.Play.Games.BrandedInstaller.Lib.TagReader();
        TryAddDisposable(service);
        return service;
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.TagReader>.GetDirectDependencies() => new global::System.Type[] { };

    private global::Google.Draroro.Utils.SystemNative.Kernel32NativeMethods? _IKernel32NativeMethods;
    global::Google.Draroro.Utils.SystemNative.IKernel32NativeMethods global::Jab.IServiceProvider<global::Google.Draroro.Utils.SystemNative.IKernel32NativeMethods>.GetService()
    {
        if (_IKernel32NativeMethods is null)
        {
            lock (this)
            {
                if (_IKernel32NativeMethods is null)
                {
                    _IKernel32NativeMethods = new global::Google.Draroro.Utils.SystemNative.Kernel32NativeMethods();
                }
            }
        }
        return _IKernel32NativeMethods;
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Draroro.Utils.SystemNative.IKernel32NativeMethods>.GetDirectDependencies() => new global::System.Type[] { typeof(global::Google.Draroro.Utils.SystemNative.Kernel32NativeMethods) };

    global::Google.Play.Games.BrandedInstaller.Lib.GrpcNativeLibraryLoader global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.GrpcNativeLibraryLoader>.GetService()
    {
        var service = new global::Google.Play.Games.BrandedInstaller.Lib.GrpcNativeLibraryLoader(
            GetService<global::Google.Draroro.Utils.SystemNative.IKernel32NativeMethods>());
        TryAddDisposable(service);
        return service;
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.GrpcNativeLibraryLoader>.GetDirectDependencies() => new global::System.Type[] { typeof(global::Google.Draroro.Utils.SystemNative.IKernel32NativeMethods) };

    global::Google.Play.Games.BrandedInstaller.Lib.LogFileManager global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.LogFileManager>.GetService()
    {
        var service = new global::Google.Play.Games.BrandedInstaller.Lib.LogFileManager(
            GetService<global::Google.Play.Games.BrandedInstaller.Lib.IInstallerEnvironment>());
        TryAddDisposable(service);
        return service;
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.LogFileManager>.GetDirectDependencies() => new global::System.Type[] { typeof(global::Google.Play.Games.BrandedInstaller.Lib.IInstallerEnvironment) };

    private global::Google.Play.Games.CrashReport.CrashpadInterop? _ICrashpadInterop;
    global::Google.Play.Games.CrashReport.ICrashpadInterop global::Jab.IServiceProvider<global::Google.Play.Games.CrashReport.ICrashpadInterop>.GetService()
    {
        if (_ICrashpadInterop is null)
        {
            lock (this)
            {
                if (_ICrashpadInterop is null)
                {
                    _ICrashpadInterop = new global::Google.Play.Games.CrashReport.CrashpadInterop();
                }
            }
        }
        return _ICrashpadInterop;
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.CrashReport.ICrashpadInterop>.GetDirectDependencies() => new global::System.Type[] { typeof(global::Google.Play.Games.CrashReport.CrashpadInterop) };

    private global::Google.Play.Games.CrashReport.CrashReporter? _ICrashReporter;
    global::Google.Play.Games.CrashReport.ICrashReporter global::Jab.IServiceProvider<global::Google.Play.Games.CrashReport.ICrashReporter>.GetService()
    {
        if (_ICrashReporter is null)
        {
            lock (this)
            {
                if (_ICrashReporter is null)
                {
                    _ICrashReporter = new global::Google.Play.Games.CrashReport.CrashReporter(
                        GetService<global::Google.Play.Games.CrashReport.ICrashpadInterop>());
                }
            }
        }
        return _ICrashReporter;
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.CrashReport.ICrashReporter>.GetDirectDependencies() => new global::System.Type[] { typeof(global::Google.Play.Games.CrashReport.CrashReporter), typeof(global::Google.Play.Games.CrashReport.ICrashpadInterop) };

    private global::Google.Play.Games.BrandedInstaller.Lib.Crash.CrashMonitor? _ICrashMonitor;
    global::Google.Play.Games.BrandedInstaller.Lib.Crash.ICrashMonitor global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.Crash.ICrashMonitor>.GetService()
    {
        if (_ICrashMonitor is null)
        {
            lock (this)
            {
                if (_ICrashMonitor is null)
                {
                    _ICrashMonitor = new global::Google.Play.Games.BrandedInstaller.Lib.Crash.CrashMonitor(
                        GetService<global::Google.Play.Games.CrashReport.ICrashReporter>(),
                        GetService<global::Google.Play.Games.BrandedInstaller.Lib.IInstallerEnvironment>(),
                        GetService<global::Google.Draroro.Utils.SystemNative.IKernel32NativeMethods>());
                }
            }
        }
        return _ICrashMonitor;
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.Crash.ICrashMonitor>.GetDirectDependencies() => new global::System.Type[] { typeof(global::Google.Play.Games.BrandedInstaller.Lib.Crash.CrashMonitor), typeof(global::Google.Play.Games.CrashReport.ICrashReporter), typeof(global::Google.Play.Games.BrandedInstaller.Lib.IInstallerEnvironment), typeof(global::Google.Draroro.Utils.SystemNative.IKernel32NativeMethods) };

    global::Google.Play.Games.DIUtils.Internal.Hut global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.Internal.Hut>.GetService()
    {
        return GetRootScope().GetService<global::Google.Play.Games.DIUtils.Internal.Hut>();
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.DIUtils.Internal.Hut>.GetDirectDependencies() => new global::System.Type[] { };

    global::Google.Play.Games.DIUtils.IRequirement<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder> global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IRequirement<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder>>.GetService()
    {
        return GetRootScope().GetService<global::Google.Play.Games.DIUtils.IRequirement<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder>>();
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.DIUtils.IRequirement<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder>>.GetDirectDependencies() => new global::System.Type[] { typeof(global::Google.Play.Games.DIUtils.Internal.Hut) };

    global::Google.Play.Games.BrandedInstaller.Lib.Metrics.RecorderManager global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.RecorderManager>.GetService()
    {
        var service = new global::Google.Play.Games.BrandedInstaller.Lib.Metrics.RecorderManager(
            GetService<global::Google.Play.Games.BrandedInstaller.Lib.IInstallerEnvironment>(),
            GetService<global::Google.Play.Games.DIUtils.IRequirement<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder>>());
        TryAddDisposable(service);
        return service;
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.RecorderManager>.GetDirectDependencies() => new global::System.Type[] { typeof(global::Google.Play.Games.BrandedInstaller.Lib.IInstallerEnvironment), typeof(global::Google.Play.Games.DIUtils.IRequirement<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder>) };

    private global::Google.Play.Games.Gateway.GrpcChannelCreator? _GrpcChannelCreator;
    global::Google.Play.Games.Gateway.GrpcChannelCreator global::Jab.IServiceProvider<global::Google.Play.Games.Gateway.GrpcChannelCreator>.GetService()
    {
        if (_GrpcChannelCreator is null)
        {
            lock (this)
            {
                if (_GrpcChannelCreator is null)
                {
                    _GrpcChannelCreator = new global::Google.Play.Games.Gateway.GrpcChannelCreator();
                }
            }
        }
        return _GrpcChannelCreator;
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.Gateway.GrpcChannelCreator>.GetDirectDependencies() => new global::System.Type[] { };

    private global::Google.Play.Games.BrandedInstaller.Lib.FeedbackUploader? _FeedbackUploader;
    global::Google.Play.Games.BrandedInstaller.Lib.FeedbackUploader global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.FeedbackUploader>.GetService()
    {
        if (_FeedbackUploader is null)
        {
            lock (this)
            {
                if (_FeedbackUploader is null)
                {
                    _FeedbackUploader = new global::Google.Play.Games.BrandedInstaller.Lib.FeedbackUploader(GetService<global::Google.Play.Games.Gateway.GrpcChannelCreator>());
                }
            }
        }
        return _FeedbackUploader;
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.FeedbackUploader>.GetDirectDependencies() => new global::System.Type[] { typeof(global::Google.Play.Games.Gateway.GrpcChannelCreator) };

    private global::System.Windows.Threading.Dispatcher? _Dispatcher;
    global::System.Windows.Threading.Dispatcher global::Jab.IServiceProvider<global::System.Windows.Threading.Dispatcher>.GetService()
    {
        if (_Dispatcher is null)
        {
            lock (this)
            {
                if (_Dispatcher is null)
                {
                    _Dispatcher = MainThreadDispatcher;
                }
            }
        }
        return _Dispatcher;
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::System.Windows.Threading.Dispatcher>.GetDirectDependencies() => new global::System.Type[] { };

    private global::Google.Play.Games.BrandedInstaller.Lib.Phenotype.PhenotypeClient? _IPhenotypeClient;
    global::Google.Play.Games.BrandedInstaller.Lib.Phenotype.IPhenotypeClient global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.Phenotype.IPhenotypeClient>.GetService()
    {
        if (_IPhenotypeClient is null)
        {
            lock (this)
            {
                if (_IPhenotypeClient is null)
                {
                    _IPhenotypeClient = new global::Google.Play.Games.BrandedInstaller.Lib.Phenotype.PhenotypeClient(
                        GetService<global::Google.Play.Games.InstallerPhenotype.IInstallerPhenotypeLibrary>());
                }
            }
        }
        return _IPhenotypeClient;
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.Phenotype.IPhenotypeClient>.GetDirectDependencies() => new global::System.Type[] { typeof(global::Google.Play.Games.BrandedInstaller.Lib.Phenotype.PhenotypeClient), typeof(global::Google.Play.Games.InstallerPhenotype.IInstallerPhenotypeLibrary) };

    global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IStartUpHandler global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IStartUpHandler>.GetService()
    {
        var service = new global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.StartUpHandler(
            GetService<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.MutableInstallerState>(),
            GetService<global::Google.Play.Games.BrandedInstaller.Lib.IInstallerEnvironment>(),
            GetService<global::Google.Play.Games.BrandedInstaller.Lib.TagReader>(),
            GetService<global::Google.Play.Games.BrandedInstaller.Lib.FileEntryExtractor>(),
            GetService<global::Google.Play.Games.BrandedInstaller.Lib.GrpcNativeLibraryLoader>(),
            GetService<global::Google.Play.Games.BrandedInstaller.Lib.LogFileManager>(),
            GetService<global::Google.Play.Games.BrandedInstaller.Lib.Crash.ICrashMonitor>(),
            GetService<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.RecorderManager>(),
            GetService<global::Google.Play.Games.BrandedInstaller.Lib.FeedbackUploader>(),
            GetService<global::System.Windows.Threading.Dispatcher>(),
            GetService<global::Google.Play.Games.BrandedInstaller.Lib.Phenotype.IPhenotypeClient>());
        TryAddDisposable(service);
        return service;
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IStartUpHandler>.GetDirectDependencies() => new global::System.Type[] { typeof(global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.StartUpHandler), typeof(global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.MutableInstallerState), typeof(global::Google.Play.Games.BrandedInstaller.Lib.IInstallerEnvironment), typeof(global::Google.Play.Games.BrandedInstaller.Lib.TagReader), typeof(global::Google.Play.Games.BrandedInstaller.Lib.FileEntryExtractor), typeof(global::Google.Play.Games.BrandedInstaller.Lib.GrpcNativeLibraryLoader), typeof(global::Google.Play.Games.BrandedInstaller.Lib.LogFileManager), typeof(global::Google.Play.Games.BrandedInstaller.Lib.Crash.ICrashMonitor), typeof(global::Google.Play.Games.BrandedInstaller.Lib.Metrics.RecorderManager), typeof(global::Google.Play.Games.BrandedInstaller.Lib.FeedbackUploader), typeof(global::System.Windows.Threading.Dispatcher), typeof(global::Google.Play.Games.BrandedInstaller.Lib.Phenotype.IPhenotypeClient) };

    global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IInstallHandler> global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IInstallHandler>>.GetService()
    {
        return GetRootScope().GetService<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IInstallHandler>>();
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IInstallHandler>>.GetDirectDependencies() => new global::System.Type[] { typeof(global::Google.Play.Games.DIUtils.Internal.Hut) };

    global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IEndStateHandler> global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IEndStateHandler>>.GetService()
    {
        return GetRootScope().GetService<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IEndStateHandler>>();
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IEndStateHandler>>.GetDirectDependencies() => new global::System.Type[] { typeof(global::Google.Play.Games.DIUtils.Internal.Hut) };

    private global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.InstallerStateMachine? _IInstallerStateMachine;
    global::Google.Play.Games.BrandedInstaller.Lib.IInstallerStateMachine global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.IInstallerStateMachine>.GetService()
    {
        if (_IInstallerStateMachine is null)
        {
            lock (this)
            {
                if (_IInstallerStateMachine is null)
                {
                    _IInstallerStateMachine = new global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.InstallerStateMachine(
                        GetService<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.MutableInstallerState>(),
                        GetService<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IStartUpHandler>(),
                        GetService<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IInstallHandler>>(),
                        GetService<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IEndStateHandler>>());
                }
            }
        }
        return _IInstallerStateMachine;
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.IInstallerStateMachine>.GetDirectDependencies() => new global::System.Type[] { typeof(global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.InstallerStateMachine), typeof(global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.MutableInstallerState), typeof(global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IStartUpHandler), typeof(global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IInstallHandler>), typeof(global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IEndStateHandler>) };

    global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder> global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder>>.GetService()
    {
        return GetRootScope().GetService<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder>>();
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder>>.GetDirectDependencies() => new global::System.Type[] { typeof(global::Google.Play.Games.DIUtils.Internal.Hut) };

    global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder>.GetService()
    {
        var service = ResolveFromFulfillment(
            GetService<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder>>());
        TryAddDisposable(service);
        return service;
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder>.GetDirectDependencies() => new global::System.Type[] { typeof(global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder>) };

    global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IEndStateHandler global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IEndStateHandler>.GetService()
    {
        var service = new global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.EndStateHandler(
            GetService<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.MutableInstallerState>(),
            GetService<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder>());
        TryAddDisposable(service);
        return service;
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IEndStateHandler>.GetDirectDependencies() => new global::System.Type[] { typeof(global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.EndStateHandler), typeof(global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.MutableInstallerState), typeof(global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder) };

    global::Google.Play.Games.BrandedInstaller.Lib.Ipc.IpcDispatcherService global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.Ipc.IpcDispatcherService>.GetService()
    {
        var service = new global::Google.Play.Games.BrandedInstaller.Lib.Ipc.IpcDispatcherService();
        TryAddDisposable(service);
        return service;
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.Ipc.IpcDispatcherService>.GetDirectDependencies() => new global::System.Type[] { };

    global::Google.Play.Games.BrandedInstaller.Lib.Folder.IInstallFolderFixer global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.Folder.IInstallFolderFixer>.GetService()
    {
        var service = new global::Google.Play.Games.BrandedInstaller.Lib.Folder.InstallFolderFixer(
            GetService<global::Google.Play.Games.BrandedInstaller.Lib.IInstallerEnvironment>());
        TryAddDisposable(service);
        return service;
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.Folder.IInstallFolderFixer>.GetDirectDependencies() => new global::System.Type[] { typeof(global::Google.Play.Games.BrandedInstaller.Lib.Folder.InstallFolderFixer), typeof(global::Google.Play.Games.BrandedInstaller.Lib.IInstallerEnvironment) };

    global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IInstallLoggingHandler global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IInstallLoggingHandler>.GetService()
    {
        var service = new global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.InstallLoggingHandler(
            GetService<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder>());
        TryAddDisposable(service);
        return service;
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IInstallLoggingHandler>.GetDirectDependencies() => new global::System.Type[] { typeof(global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.InstallLoggingHandler), typeof(global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder) };

    global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IInstallHandler global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IInstallHandler>.GetService()
    {
        var service = new global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.InstallHandler(
            GetService<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.MutableInstallerState>(),
            GetService<global::Google.Play.Games.BrandedInstaller.Lib.Ipc.IpcDispatcherService>(),
            GetService<global::Google.Play.Games.BrandedInstaller.Lib.IInstallerEnvironment>(),
            GetService<global::Google.Play.Games.BrandedInstaller.Lib.Folder.IInstallFolderFixer>(),
            GetService<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IInstallLoggingHandler>(),
            GetService<global::Google.Play.Games.BrandedInstaller.Lib.Crash.ICrashMonitor>(),
            GetService<global::Google.Play.Games.BrandedInstaller.Lib.Phenotype.IPhenotypeClient>());
        TryAddDisposable(service);
        return service;
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IInstallHandler>.GetDirectDependencies() => new global::System.Type[] { typeof(global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.InstallHandler), typeof(global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.MutableInstallerState), typeof(global::Google.Play.Games.BrandedInstaller.Lib.Ipc.IpcDispatcherService), typeof(global::Google.Play.Games.BrandedInstaller.Lib.IInstallerEnvironment), typeof(global::Google.Play.Games.BrandedInstaller.Lib.Folder.IInstallFolderFixer), typeof(global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IInstallLoggingHandler), typeof(global::Google.Play.Games.BrandedInstaller.Lib.Crash.ICrashMonitor), typeof(global::Google.Play.Games.BrandedInstaller.Lib.Phenotype.IPhenotypeClient) };

    global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.MainWindow> global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.MainWindow>>.GetService()
    {
        return GetRootScope().GetService<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.MainWindow>>();
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.MainWindow>>.GetDirectDependencies() => new global::System.Type[] { typeof(global::Google.Play.Games.DIUtils.Internal.Hut) };

    global::Google.Play.Games.BrandedInstaller.Lib.App global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.App>.GetService()
    {
        var service = new global::Google.Play.Games.BrandedInstaller.Lib.App(
            GetService<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.MainWindow>>());
        TryAddDisposable(service);
        return service;
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.App>.GetDirectDependencies() => new global::System.Type[] { typeof(global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.MainWindow>) };

    global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Installing.InstallerRunner> global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Installing.InstallerRunner>>.GetService()
    {
        return GetRootScope().GetService<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Installing.InstallerRunner>>();
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Installing.InstallerRunner>>.GetDirectDependencies() => new global::System.Type[] { typeof(global::Google.Play.Games.DIUtils.Internal.Hut) };

    global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.MainProcessRunner> global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.MainProcessRunner>>.GetService()
    {
        return GetRootScope().GetService<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.MainProcessRunner>>();
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.MainProcessRunner>>.GetDirectDependencies() => new global::System.Type[] { typeof(global::Google.Play.Games.DIUtils.Internal.Hut) };

    global::Google.Play.Games.BrandedInstaller.Lib.EntryPoint global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.EntryPoint>.GetService()
    {
        var service = new global::Google.Play.Games.BrandedInstaller.Lib.EntryPoint(
            GetService<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Installing.InstallerRunner>>(),
            GetService<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.MainProcessRunner>>(),
            GetService<global::Google.Play.Games.BrandedInstaller.Lib.Crash.ICrashMonitor>());
        TryAddDisposable(service);
        return service;
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.EntryPoint>.GetDirectDependencies() => new global::System.Type[] { typeof(global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Installing.InstallerRunner>), typeof(global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.MainProcessRunner>), typeof(global::Google.Play.Games.BrandedInstaller.Lib.Crash.ICrashMonitor) };

    global::Google.Play.Games.BrandedInstaller.Lib.Launcher.IUrlLauncher global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.Launcher.IUrlLauncher>.GetService()
    {
        var service = new global::Google.Play.Games.BrandedInstaller.Lib.Launcher.UrlLauncher();
        TryAddDisposable(service);
        return service;
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.Launcher.IUrlLauncher>.GetDirectDependencies() => new global::System.Type[] { typeof(global::Google.Play.Games.BrandedInstaller.Lib.Launcher.UrlLauncher) };

    global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.SendFeedbackButtonViewModel global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.SendFeedbackButtonViewModel>.GetService()
    {
        var service = new global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.SendFeedbackButtonViewModel(
            GetService<global::Google.Play.Games.BrandedInstaller.Lib.IInstallerEnvironment>(),
            GetService<global::Google.Play.Games.BrandedInstaller.Lib.FeedbackUploader>(),
            GetService<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder>(),
            GetService<global::System.Windows.Threading.Dispatcher>(),
            GetService<global::Google.Play.Games.BrandedInstaller.Lib.Phenotype.IPhenotypeClient>(),
            GetService<global::Google.Draroro.Utils.SystemNative.IKernel32NativeMethods>());
        TryAddDisposable(service);
        return service;
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.SendFeedbackButtonViewModel>.GetDirectDependencies() => new global::System.Type[] { typeof(global::Google.Play.Games.BrandedInstaller.Lib.IInstallerEnvironment), typeof(global::Google.Play.Games.BrandedInstaller.Lib.FeedbackUploader), typeof(global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder), typeof(global::System.Windows.Threading.Dispatcher), typeof(global::Google.Play.Games.BrandedInstaller.Lib.Phenotype.IPhenotypeClient), typeof(global::Google.Draroro.Utils.SystemNative.IKernel32NativeMethods) };

    global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.ErrorPageViewModel global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.ErrorPageViewModel>.GetService()
    {
        var service = new global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.ErrorPageViewModel(
            GetService<global::Google.Play.Games.BrandedInstaller.Lib.IInstallerStateMachine>(),
            GetService<global::Google.Play.Games.BrandedInstaller.Lib.Launcher.IUrlLauncher>(),
            GetService<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.SendFeedbackButtonViewModel>());
        TryAddDisposable(service);
        return service;
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.ErrorPageViewModel>.GetDirectDependencies() => new global::System.Type[] { typeof(global::Google.Play.Games.BrandedInstaller.Lib.IInstallerStateMachine), typeof(global::Google.Play.Games.BrandedInstaller.Lib.Launcher.IUrlLauncher), typeof(global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.SendFeedbackButtonViewModel) };

    global::Google.Play.Games.BrandedInstaller.Lib.Views.ErrorPage global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.Views.ErrorPage>.GetService()
    {
        var service = new global::Google.Play.Games.BrandedInstaller.Lib.Views.ErrorPage(
            GetService<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.ErrorPageViewModel>());
        TryAddDisposable(service);
        return service;
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.Views.ErrorPage>.GetDirectDependencies() => new global::System.Type[] { typeof(global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.ErrorPageViewModel) };

    global::Google.Play.Games.DIUtils.IResolvable<global::System.Windows.Navigation.NavigationService> global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IResolvable<global::System.Windows.Navigation.NavigationService>>.GetService()
    {
        return GetRootScope().GetService<global::Google.Play.Games.DIUtils.IResolvable<global::System.Windows.Navigation.NavigationService>>();
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.DIUtils.IResolvable<global::System.Windows.Navigation.NavigationService>>.GetDirectDependencies() => new global::System.Type[] { typeof(global::Google.Play.Games.DIUtils.Internal.Hut) };

    global::Google.Play.Games.WpfUtils.Navigation.INavigationController global::Jab.IServiceProvider<global::Google.Play.Games.WpfUtils.Navigation.INavigationController>.GetService()
    {
        var service = new global::Google.Play.Games.WpfUtils.Navigation.NavigationController(
            GetService<global::Google.Play.Games.DIUtils.IResolvable<global::System.Windows.Navigation.NavigationService>>());
        TryAddDisposable(service);
        return service;
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.WpfUtils.Navigation.INavigationController>.GetDirectDependencies() => new global::System.Type[] { typeof(global::Google.Play.Games.WpfUtils.Navigation.NavigationController), typeof(global::Google.Play.Games.DIUtils.IResolvable<global::System.Windows.Navigation.NavigationService>) };

    global::Google.Play.Games.BrandedInstaller.Lib.Installing.InstallerRunner global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.Installing.InstallerRunner>.GetService()
    {
        var service = new global::Google.Play.Games.BrandedInstaller.Lib.Installing.InstallerRunner(
            GetService<global::Google.Play.Games.BrandedInstaller.Lib.IInstallerEnvironment>(),
            GetService<global::Google.Play.Games.BrandedInstaller.Lib.Ipc.IpcDispatcherService>(),
            GetService<global::Google.Play.Games.BrandedInstaller.Lib.Crash.ICrashMonitor>());
        TryAddDisposable(service);
        return service;
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.Installing.InstallerRunner>.GetDirectDependencies() => new global::System.Type[] { typeof(global::Google.Play.Games.BrandedInstaller.Lib.IInstallerEnvironment), typeof(global::Google.Play.Games.BrandedInstaller.Lib.Ipc.IpcDispatcherService), typeof(global::Google.Play.Games.BrandedInstaller.Lib.Crash.ICrashMonitor) };

    global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.InstallCompletePageViewModel global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.InstallCompletePageViewModel>.GetService()
    {
        var service = new global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.InstallCompletePageViewModel(
            GetService<global::Google.Play.Games.BrandedInstaller.Lib.IInstallerStateMachine>(),
            GetService<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.SendFeedbackButtonViewModel>());
        TryAddDisposable(service);
        return service;
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.InstallCompletePageViewModel>.GetDirectDependencies() => new global::System.Type[] { typeof(global::Google.Play.Games.BrandedInstaller.Lib.IInstallerStateMachine), typeof(global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.SendFeedbackButtonViewModel) };

    global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallCompletePage global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallCompletePage>.GetService()
    {
        var service = new global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallCompletePage(
            GetService<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.InstallCompletePageViewModel>());
        TryAddDisposable(service);
        return service;
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallCompletePage>.GetDirectDependencies() => new global::System.Type[] { typeof(global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.InstallCompletePageViewModel) };

    global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.InstallProgressPageViewModel global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.InstallProgressPageViewModel>.GetService()
    {
        var service = new global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.InstallProgressPageViewModel(
            GetService<global::Google.Play.Games.BrandedInstaller.Lib.IInstallerStateMachine>(),
            GetService<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.SendFeedbackButtonViewModel>());
        TryAddDisposable(service);
        return service;
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.InstallProgressPageViewModel>.GetDirectDependencies() => new global::System.Type[] { typeof(global::Google.Play.Games.BrandedInstaller.Lib.IInstallerStateMachine), typeof(global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.SendFeedbackButtonViewModel) };

    global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallProgressPage global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallProgressPage>.GetService()
    {
        var service = new global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallProgressPage(
            GetService<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.InstallProgressPageViewModel>());
        TryAddDisposable(service);
        return service;
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallProgressPage>.GetDirectDependencies() => new global::System.Type[] { typeof(global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.InstallProgressPageViewModel) };

    global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.LandingPageViewModel global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.LandingPageViewModel>.GetService()
    {
        var service = new global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.LandingPageViewModel(
            GetService<global::Google.Play.Games.BrandedInstaller.Lib.IInstallerEnvironment>(),
            GetService<global::Google.Play.Games.BrandedInstaller.Lib.IInstallerStateMachine>(),
            GetService<global::Google.Play.Games.BrandedInstaller.Lib.Folder.IInstallFolderFixer>(),
            GetService<global::Google.Play.Games.BrandedInstaller.Lib.Launcher.IUrlLauncher>(),
            GetService<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.SendFeedbackButtonViewModel>(),
            GetService<global::System.Windows.Threading.Dispatcher>(),
            GetService<global::Google.Play.Games.BrandedInstaller.Lib.Phenotype.IPhenotypeClient>(),
            GetService<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder>());
        TryAddDisposable(service);
        return service;
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.LandingPageViewModel>.GetDirectDependencies() => new global::System.Type[] { typeof(global::Google.Play.Games.BrandedInstaller.Lib.IInstallerEnvironment), typeof(global::Google.Play.Games.BrandedInstaller.Lib.IInstallerStateMachine), typeof(global::Google.Play.Games.BrandedInstaller.Lib.Folder.IInstallFolderFixer), typeof(global::Google.Play.Games.BrandedInstaller.Lib.Launcher.IUrlLauncher), typeof(global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.SendFeedbackButtonViewModel), typeof(global::System.Windows.Threading.Dispatcher), typeof(global::Google.Play.Games.BrandedInstaller.Lib.Phenotype.IPhenotypeClient), typeof(global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder) };

    global::Google.Play.Games.BrandedInstaller.Lib.Views.LandingPage global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.Views.LandingPage>.GetService()
    {
        var service = new global::Google.Play.Games.BrandedInstaller.Lib.Views.LandingPage(
            GetService<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.LandingPageViewModel>());
        TryAddDisposable(service);
        return service;
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.Views.LandingPage>.GetDirectDependencies() => new global::System.Type[] { typeof(global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.LandingPageViewModel) };

    global::Google.Play.Games.BrandedInstaller.Lib.MainProcessRunner global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.MainProcessRunner>.GetService()
    {
        var service = new global::Google.Play.Games.BrandedInstaller.Lib.MainProcessRunner(
            GetService<global::Google.Play.Games.BrandedInstaller.Lib.IInstallerStateMachine>(),
            GetService<global::Google.Play.Games.BrandedInstaller.Lib.App>());
        TryAddDisposable(service);
        return service;
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.MainProcessRunner>.GetDirectDependencies() => new global::System.Type[] { typeof(global::Google.Play.Games.BrandedInstaller.Lib.IInstallerStateMachine), typeof(global::Google.Play.Games.BrandedInstaller.Lib.App) };

    global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.MainWindowViewModel global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.MainWindowViewModel>.GetService()
    {
        var service = new global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.MainWindowViewModel(
            GetService<global::Google.Play.Games.BrandedInstaller.Lib.IInstallerStateMachine>());
        TryAddDisposable(service);
        return service;
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.MainWindowViewModel>.GetDirectDependencies() => new global::System.Type[] { typeof(global::Google.Play.Games.BrandedInstaller.Lib.IInstallerStateMachine) };

    global::Google.Play.Games.DIUtils.IRequirement<global::System.Windows.Navigation.NavigationService> global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IRequirement<global::System.Windows.Navigation.NavigationService>>.GetService()
    {
        return GetRootScope().GetService<global::Google.Play.Games.DIUtils.IRequirement<global::System.Windows.Navigation.NavigationService>>();
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.DIUtils.IRequirement<global::System.Windows.Navigation.NavigationService>>.GetDirectDependencies() => new global::System.Type[] { typeof(global::Google.Play.Games.DIUtils.Internal.Hut) };

    global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.WpfUtils.Navigation.INavigationController> global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.WpfUtils.Navigation.INavigationController>>.GetService()
    {
        return GetRootScope().GetService<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.WpfUtils.Navigation.INavigationController>>();
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.WpfUtils.Navigation.INavigationController>>.GetDirectDependencies() => new global::System.Type[] { typeof(global::Google.Play.Games.DIUtils.Internal.Hut) };

    global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.SplashPage> global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.SplashPage>>.GetService()
    {
        return GetRootScope().GetService<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.SplashPage>>();
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.SplashPage>>.GetDirectDependencies() => new global::System.Type[] { typeof(global::Google.Play.Games.DIUtils.Internal.Hut) };

    global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.LandingPage> global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.LandingPage>>.GetService()
    {
        return GetRootScope().GetService<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.LandingPage>>();
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.LandingPage>>.GetDirectDependencies() => new global::System.Type[] { typeof(global::Google.Play.Games.DIUtils.Internal.Hut) };

    global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallProgressPage> global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallProgressPage>>.GetService()
    {
        return GetRootScope().GetService<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallProgressPage>>();
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallProgressPage>>.GetDirectDependencies() => new global::System.Type[] { typeof(global::Google.Play.Games.DIUtils.Internal.Hut) };

    global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallCompletePage> global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallCompletePage>>.GetService()
    {
        return GetRootScope().GetService<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallCompletePage>>();
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallCompletePage>>.GetDirectDependencies() => new global::System.Type[] { typeof(global::Google.Play.Games.DIUtils.Internal.Hut) };

    global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.ErrorPage> global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.ErrorPage>>.GetService()
    {
        return GetRootScope().GetService<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.ErrorPage>>();
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.ErrorPage>>.GetDirectDependencies() => new global::System.Type[] { typeof(global::Google.Play.Games.DIUtils.Internal.Hut) };

    global::Google.Play.Games.BrandedInstaller.Lib.Views.MainWindow global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.Views.MainWindow>.GetService()
    {
        var service = new global::Google.Play.Games.BrandedInstaller.Lib.Views.MainWindow(
            GetService<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.MainWindowViewModel>(),
            GetService<global::Google.Play.Games.BrandedInstaller.Lib.IInstallerStateMachine>(),
            GetService<global::Google.Play.Games.DIUtils.IRequirement<global::System.Windows.Navigation.NavigationService>>(),
            GetService<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.WpfUtils.Navigation.INavigationController>>(),
            GetService<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.SplashPage>>(),
            GetService<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.LandingPage>>(),
            GetService<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallProgressPage>>(),
            GetService<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallCompletePage>>(),
            GetService<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.ErrorPage>>());
        TryAddDisposable(service);
        return service;
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.Views.MainWindow>.GetDirectDependencies() => new global::System.Type[] { typeof(global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.MainWindowViewModel), typeof(global::Google.Play.Games.BrandedInstaller.Lib.IInstallerStateMachine), typeof(global::Google.Play.Games.DIUtils.IRequirement<global::System.Windows.Navigation.NavigationService>), typeof(global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.WpfUtils.Navigation.INavigationController>), typeof(global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.SplashPage>), typeof(global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.LandingPage>), typeof(global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallProgressPage>), typeof(global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallCompletePage>), typeof(global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.ErrorPage>) };

    global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.SplashPageViewModel global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.SplashPageViewModel>.GetService()
    {
        var service = new global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.SplashPageViewModel(
            GetService<global::Google.Play.Games.BrandedInstaller.Lib.IInstallerStateMachine>());
        TryAddDisposable(service);
        return service;
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.SplashPageViewModel>.GetDirectDependencies() => new global::System.Type[] { typeof(global::Google.Play.Games.BrandedInstaller.Lib.IInstallerStateMachine) };

    global::Google.Play.Games.BrandedInstaller.Lib.Views.SplashPage global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.Views.SplashPage>.GetService()
    {
        var service = new global::Google.Play.Games.BrandedInstaller.Lib.Views.SplashPage(
            GetService<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.SplashPageViewModel>());
        TryAddDisposable(service);
        return service;
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.Views.SplashPage>.GetDirectDependencies() => new global::System.Type[] { typeof(global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.SplashPageViewModel) };

    global::Google.Play.Games.BrandedInstaller.Lib.FileEntryExtractor global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.FileEntryExtractor>.GetService()
    {
        var service = new global::Google.Play.Games.BrandedInstaller.Lib.FileEntryExtractor();
        TryAddDisposable(service);
        return service;
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.FileEntryExtractor>.GetDirectDependencies() => new global::System.Type[] { };

    global::System.IServiceProvider global::Jab.IServiceProvider<global::System.IServiceProvider>.GetService()
    {
        return this;
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::System.IServiceProvider>.GetDirectDependencies() => new global::System.Type[] { };

    global::Microsoft.Extensions.DependencyInjection.IServiceProviderIsService global::Jab.IServiceProvider<global::Microsoft.Extensions.DependencyInjection.IServiceProviderIsService>.GetService()
    {
        return this;
    }

    global::System.Collections.Generic.IEnumerable<global::System.Type> IDirectDependenciesProvider<global::Microsoft.Extensions.DependencyInjection.IServiceProviderIsService>.GetDirectDependencies() => new global::System.Type[] { };

    object? global::System.IServiceProvider.GetService(global::System.Type type)
    {
        if (type == typeof(global::Google.Play.Games.BrandedInstaller.Lib.IInstallerEnvironment))
        {
            return GetService<global::Google.Play.Games.BrandedInstaller.Lib.IInstallerEnvironment>();
        }
        if (type == typeof(global::Google.Play.Games.InstallerPhenotype.IInstallerPhenotypeInterop))
        {
            return GetService<global::Google.Play.Games.InstallerPhenotype.IInstallerPhenotypeInterop>();
        }
        if (type == typeof(global::Google.Play.Games.InstallerPhenotype.IInstallerPhenotypeLibrary))
        {
            return GetService<global::Google.Play.Games.InstallerPhenotype.IInstallerPhenotypeLibrary>();
        }
        if (type == typeof(global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.MutableInstallerState))
        {
            return GetService<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.MutableInstallerState>();
        }
        if (type == typeof(global::Google.Play.Games.BrandedInstaller.Lib.TagReader))
        {
            return GetService<global::Google.Play.Games.BrandedInstaller.Lib.TagReader>();
        }
        if (type == typeof(global::Google.Draroro.Utils.SystemNative.IKernel32NativeMethods))
        {
            return GetService<global::Google.Draroro.Utils.SystemNative.IKernel32NativeMethods>();
        }
        if (type == typeof(global::Google.Play.Games.BrandedInstaller.Lib.GrpcNativeLibraryLoader))
        {
            return GetService<global::Google.Play.Games.BrandedInstaller.Lib.GrpcNativeLibraryLoader>();
        }
        if (type == typeof(global::Google.Play.Games.BrandedInstaller.Lib.LogFileManager))
        {
            return GetService<global::Google.Play.Games.BrandedInstaller.Lib.LogFileManager>();
        }
        if (type == typeof(global::Google.Play.Games.CrashReport.ICrashpadInterop))
        {
            return GetService<global::Google.Play.Games.CrashReport.ICrashpadInterop>();
        }
        if (type == typeof(global::Google.Play.Games.CrashReport.ICrashReporter))
        {
            return GetService<global::Google.Play.Games.CrashReport.ICrashReporter>();
        }
        if (type == typeof(global::Google.Play.Games.BrandedInstaller.Lib.Crash.ICrashMonitor))
        {
            return GetService<global::Google.Play.Games.BrandedInstaller.Lib.Crash.ICrashMonitor>();
        }
        if (type == typeof(global::Google.Play.Games.DIUtils.Internal.Hut))
        {
            return GetService<global::Google.Play.Games.DIUtils.Internal.Hut>();
        }
        if (type == typeof(global::Google.Play.Games.DIUtils.IRequirement<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder>))
        {
            return GetService<global::Google.Play.Games.DIUtils.IRequirement<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder>>();
        }
        if (type == typeof(global::Google.Play.Games.BrandedInstaller.Lib.Metrics.RecorderManager))
        {
            return GetService<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.RecorderManager>();
        }
        if (type == typeof(global::Google.Play.Games.Gateway.GrpcChannelCreator))
        {
            return GetService<global::Google.Play.Games.Gateway.GrpcChannelCreator>();
        }
        if (type == typeof(global::Google.Play.Games.BrandedInstaller.Lib.FeedbackUploader))
        {
            return GetService<global::Google.Play.Games.BrandedInstaller.Lib.FeedbackUploader>();
        }
        if (type == typeof(global::System.Windows.Threading.Dispatcher))
        {
            return GetService<global::System.Windows.Threading.Dispatcher>();
        }
        if (type == typeof(global::Google.Play.Games.BrandedInstaller.Lib.Phenotype.IPhenotypeClient))
        {
            return GetService<global::Google.Play.Games.BrandedInstaller.Lib.Phenotype.IPhenotypeClient>();
        }
        if (type == typeof(global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IStartUpHandler))
        {
            return GetService<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IStartUpHandler>();
        }
        if (type == typeof(global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IInstallHandler>))
        {
            return GetService<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IInstallHandler>>();
        }
        if (type == typeof(global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IEndStateHandler>))
        {
            return GetService<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IEndStateHandler>>();
        }
        if (type == typeof(global::Google.Play.Games.BrandedInstaller.Lib.IInstallerStateMachine))
        {
            return GetService<global::Google.Play.Games.BrandedInstaller.Lib.IInstallerStateMachine>();
        }
        if (type == typeof(global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder>))
        {
            return GetService<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder>>();
        }
        if (type == typeof(global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder))
        {
            return GetService<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder>();
        }
        if (type == typeof(global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IEndStateHandler))
        {
            return GetService<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IEndStateHandler>();
        }
        if (type == typeof(global::Google.Play.Games.BrandedInstaller.Lib.Ipc.IpcDispatcherService))
        {
            return GetService<global::Google.Play.Games.BrandedInstaller.Lib.Ipc.IpcDispatcherService>();
        }
        if (type == typeof(global::Google.Play.Games.BrandedInstaller.Lib.Folder.IInstallFolderFixer))
        {
            return GetService<global::Google.Play.Games.BrandedInstaller.Lib.Folder.IInstallFolderFixer>();
        }
        if (type == typeof(global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IInstallLoggingHandler))
        {
            return GetService<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IInstallLoggingHandler>();
        }
        if (type == typeof(global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IInstallHandler))
        {
            return GetService<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IInstallHandler>();
        }
        if (type == typeof(global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.MainWindow>))
        {
            return GetService<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.MainWindow>>();
        }
        if (type == typeof(global::Google.Play.Games.BrandedInstaller.Lib.App))
        {
            return GetService<global::Google.Play.Games.BrandedInstaller.Lib.App>();
        }
        if (type == typeof(global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Installing.InstallerRunner>))
        {
            return GetService<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Installing.InstallerRunner>>();
        }
        if (type == typeof(global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.MainProcessRunner>))
        {
            return GetService<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.MainProcessRunner>>();
        }
        if (type == typeof(global::Google.Play.Games.BrandedInstaller.Lib.EntryPoint))
        {
            return GetService<global::Google.Play.Games.BrandedInstaller.Lib.EntryPoint>();
        }
        if (type == typeof(global::Google.Play.Games.BrandedInstaller.Lib.Launcher.IUrlLauncher))
        {
            return GetService<global::Google.Play.Games.BrandedInstaller.Lib.Launcher.IUrlLauncher>();
        }
        if (type == typeof(global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.SendFeedbackButtonViewModel))
        {
            return GetService<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.SendFeedbackButtonViewModel>();
        }
        if (type == typeof(global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.ErrorPageViewModel))
        {
            return GetService<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.ErrorPageViewModel>();
        }
        if (type == typeof(global::Google.Play.Games.BrandedInstaller.Lib.Views.ErrorPage))
        {
            return GetService<global::Google.Play.Games.BrandedInstaller.Lib.Views.ErrorPage>();
        }
        if (type == typeof(global::Google.Play.Games.DIUtils.IResolvable<global::System.Windows.Navigation.NavigationService>))
        {
            return GetService<global::Google.Play.Games.DIUtils.IResolvable<global::System.Windows.Navigation.NavigationService>>();
        }
        if (type == typeof(global::Google.Play.Games.WpfUtils.Navigation.INavigationController))
        {
            return GetService<global::Google.Play.Games.WpfUtils.Navigation.INavigationController>();
        }
        if (type == typeof(global::Google.Play.Games.BrandedInstaller.Lib.Installing.InstallerRunner))
        {
            return GetService<global::Google.Play.Games.BrandedInstaller.Lib.Installing.InstallerRunner>();
        }
        if (type == typeof(global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.InstallCompletePageViewModel))
        {
            return GetService<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.InstallCompletePageViewModel>();
        }
        if (type == typeof(global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallCompletePage))
        {
            return GetService<global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallCompletePage>();
        }
        if (type == typeof(global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.InstallProgressPageViewModel))
        {
            return GetService<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.InstallProgressPageViewModel>();
        }
        if (type == typeof(global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallProgressPage))
        {
            return GetService<global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallProgressPage>();
        }
        if (type == typeof(global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.LandingPageViewModel))
        {
            return GetService<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.LandingPageViewModel>();
        }
        if (type == typeof(global::Google.Play.Games.BrandedInstaller.Lib.Views.LandingPage))
        {
            return GetService<global::Google.Play.Games.BrandedInstaller.Lib.Views.LandingPage>();
        }
        if (type == typeof(global::Google.Play.Games.BrandedInstaller.Lib.MainProcessRunner))
        {
            return GetService<global::Google.Play.Games.BrandedInstaller.Lib.MainProcessRunner>();
        }
        if (type == typeof(global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.MainWindowViewModel))
        {
            return GetService<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.MainWindowViewModel>();
        }
        if (type == typeof(global::Google.Play.Games.DIUtils.IRequirement<global::System.Windows.Navigation.NavigationService>))
        {
            return GetService<global::Google.Play.Games.DIUtils.IRequirement<global::System.Windows.Navigation.NavigationService>>();
        }
        if (type == typeof(global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.WpfUtils.Navigation.INavigationController>))
        {
            return GetService<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.WpfUtils.Navigation.INavigationController>>();
        }
        if (type == typeof(global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.SplashPage>))
        {
            return GetService<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.SplashPage>>();
        }
        if (type == typeof(global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.LandingPage>))
        {
            return GetService<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.LandingPage>>();
        }
        if (type == typeof(global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallProgressPage>))
        {
            return GetService<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallProgressPage>>();
        }
        if (type == typeof(global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallCompletePage>))
        {
            return GetService<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallCompletePage>>();
        }
        if (type == typeof(global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.ErrorPage>))
        {
            return GetService<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.ErrorPage>>();
        }
        if (type == typeof(global::Google.Play.Games.BrandedInstaller.Lib.Views.MainWindow))
        {
            return GetService<global::Google.Play.Games.BrandedInstaller.Lib.Views.MainWindow>();
        }
        if (type == typeof(global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.SplashPageViewModel))
        {
            return GetService<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.SplashPageViewModel>();
        }
        if (type == typeof(global::Google.Play.Games.BrandedInstaller.Lib.Views.SplashPage))
        {
            return GetService<global::Google.Play.Games.BrandedInstaller.Lib.Views.SplashPage>();
        }
        if (type == typeof(global::Google.Play.Games.BrandedInstaller.Lib.FileEntryExtractor))
        {
            return GetService<global::Google.Play.Games.BrandedInstaller.Lib.FileEntryExtractor>();
        }
        if (type == typeof(global::System.IServiceProvider))
        {
            return GetService<global::System.IServiceProvider>();
        }
        if (type == typeof(global::Microsoft.Extensions.DependencyInjection.IServiceProviderIsService))
        {
            return GetService<global::Microsoft.Extensions.DependencyInjection.IServiceProviderIsService>();
        }
        return default;
    }

    private void TryAddDisposable(object value)
    {
        if (value is global::System.IDisposable || value is global::System.IAsyncDisposable)
        {
            lock (this)
            {
                (_disposables ??= new global::System.Collections.Generic.List<object>()).Add(value);
            }
        }
    }

    private global::System.Collections.Generic.List<object>? _disposables;
    public void Dispose()
    {
        DisposeIfDisposable(_IInstallerEnvironment);
        DisposeIfDisposable(_IInstallerPhenotypeInterop);
        DisposeIfDisposable(_IInstallerPhenotypeLibrary);
        DisposeIfDisposable(_MutableInstallerState);
        DisposeIfDisposable(_IKernel32NativeMethods);
        DisposeIfDisposable(_ICrashpadInterop);
        DisposeIfDisposable(_ICrashReporter);
        DisposeIfDisposable(_ICrashMonitor);
        DisposeIfDisposable(_GrpcChannelCreator);
        DisposeIfDisposable(_FeedbackUploader);
        DisposeIfDisposable(_IPhenotypeClient);
        DisposeIfDisposable(_IInstallerStateMachine);
        DisposeIfDisposable(_rootScope);
        if (_disposables != null)
        {
            foreach (var disposable in _disposables)
            {
                DisposeIfDisposable(disposable);
            }
        }
    }

    public async global::System.Threading.Tasks.ValueTask DisposeAsync()
    {
        await DisposeIfDisposableAsync(_IInstallerEnvironment);
        await DisposeIfDisposableAsync(_IInstallerPhenotypeInterop);
        await DisposeIfDisposableAsync(_IInstallerPhenotypeLibrary);
        await DisposeIfDisposableAsync(_MutableInstallerState);
        await DisposeIfDisposableAsync(_IKernel32NativeMethods);
        await DisposeIfDisposableAsync(_ICrashpadInterop);
        await DisposeIfDisposableAsync(_ICrashReporter);
        await DisposeIfDisposableAsync(_ICrashMonitor);
        await DisposeIfDisposableAsync(_GrpcChannelCreator);
        await DisposeIfDisposableAsync(_FeedbackUploader);
        await DisposeIfDisposableAsync(_IPhenotypeClient);
        await DisposeIfDisposableAsync(_IInstallerStateMachine);
        await DisposeIfDisposableAsync(_rootScope);
        if (_disposables != null)
        {
            foreach (var disposable in _disposables)
            {
                await DisposeIfDisposableAsync(disposable);
            }
        }
    }

    [DebuggerHidden]
    public T GetService<T>()
    {
        if (this is not global::Jab.IServiceProvider<T> service)
        {
            throw global::Jab.JabHelpers.CreateServiceNotFoundException<T>();
        }
        return service.GetService();
    }

    [DebuggerHidden]
    public T GetService<T>(string name)
    {
        if (this is not global::Jab.INamedServiceProvider<T> service)
        {
            throw global::Jab.JabHelpers.CreateServiceNotFoundException<T>(name);
        }
        return service.GetService(name);
    }

    private interface IDirectDependenciesProvider<T> : global::Jab.IServiceProvider<T>
    {
        global::System.Collections.Generic.IEnumerable<global::System.Type> GetDirectDependencies();
    }

    [DebuggerHidden]
    public global::System.Collections.Generic.IEnumerable<global::System.Type> GetDirectDependencies<T>()
    {
        if (this is not IDirectDependenciesProvider<T> provider)
        {
            throw global::Jab.JabHelpers.CreateServiceNotFoundException<T>();
        }
        return provider.GetDirectDependencies();
    }

    [DebuggerHidden]
    public global::System.Collections.Generic.IEnumerable<global::System.Type> GetDirectDependencies(global::System.Type serviceType)
    {
        global::System.Collections.Generic.IEnumerable<global::System.Type> dependencies;
        if (serviceType == typeof(global::Google.Play.Games.BrandedInstaller.Lib.IInstallerEnvironment))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.IInstallerEnvironment>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Play.Games.InstallerPhenotype.IInstallerPhenotypeInterop))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.InstallerPhenotype.IInstallerPhenotypeInterop>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Play.Games.InstallerPhenotype.IInstallerPhenotypeLibrary))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.InstallerPhenotype.IInstallerPhenotypeLibrary>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.MutableInstallerState))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.MutableInstallerState>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Play.Games.BrandedInstaller.Lib.TagReader))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.TagReader>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Draroro.Utils.SystemNative.IKernel32NativeMethods))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Draroro.Utils.SystemNative.IKernel32NativeMethods>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Play.Games.BrandedInstaller.Lib.GrpcNativeLibraryLoader))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.GrpcNativeLibraryLoader>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Play.Games.BrandedInstaller.Lib.LogFileManager))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.LogFileManager>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Play.Games.CrashReport.ICrashpadInterop))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.CrashReport.ICrashpadInterop>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Play.Games.CrashReport.ICrashReporter))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.CrashReport.ICrashReporter>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Play.Games.BrandedInstaller.Lib.Crash.ICrashMonitor))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.Crash.ICrashMonitor>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Play.Games.DIUtils.Internal.Hut))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.DIUtils.Internal.Hut>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Play.Games.DIUtils.IRequirement<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder>))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.DIUtils.IRequirement<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder>>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Play.Games.BrandedInstaller.Lib.Metrics.RecorderManager))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.RecorderManager>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Play.Games.Gateway.GrpcChannelCreator))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.Gateway.GrpcChannelCreator>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Play.Games.BrandedInstaller.Lib.FeedbackUploader))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.FeedbackUploader>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::System.Windows.Threading.Dispatcher))
        {
            dependencies = ((IDirectDependenciesProvider<global::System.Windows.Threading.Dispatcher>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Play.Games.BrandedInstaller.Lib.Phenotype.IPhenotypeClient))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.Phenotype.IPhenotypeClient>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IStartUpHandler))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IStartUpHandler>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IInstallHandler>))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IInstallHandler>>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IEndStateHandler>))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IEndStateHandler>>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Play.Games.BrandedInstaller.Lib.IInstallerStateMachine))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.IInstallerStateMachine>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder>))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder>>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IEndStateHandler))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IEndStateHandler>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Play.Games.BrandedInstaller.Lib.Ipc.IpcDispatcherService))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.Ipc.IpcDispatcherService>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Play.Games.BrandedInstaller.Lib.Folder.IInstallFolderFixer))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.Folder.IInstallFolderFixer>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IInstallLoggingHandler))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IInstallLoggingHandler>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IInstallHandler))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IInstallHandler>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.MainWindow>))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.MainWindow>>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Play.Games.BrandedInstaller.Lib.App))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.App>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Installing.InstallerRunner>))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Installing.InstallerRunner>>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.MainProcessRunner>))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.MainProcessRunner>>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Play.Games.BrandedInstaller.Lib.EntryPoint))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.EntryPoint>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Play.Games.BrandedInstaller.Lib.Launcher.IUrlLauncher))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.Launcher.IUrlLauncher>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.SendFeedbackButtonViewModel))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.SendFeedbackButtonViewModel>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.ErrorPageViewModel))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.ErrorPageViewModel>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Play.Games.BrandedInstaller.Lib.Views.ErrorPage))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.Views.ErrorPage>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Play.Games.DIUtils.IResolvable<global::System.Windows.Navigation.NavigationService>))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.DIUtils.IResolvable<global::System.Windows.Navigation.NavigationService>>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Play.Games.WpfUtils.Navigation.INavigationController))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.WpfUtils.Navigation.INavigationController>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Play.Games.BrandedInstaller.Lib.Installing.InstallerRunner))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.Installing.InstallerRunner>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.InstallCompletePageViewModel))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.InstallCompletePageViewModel>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallCompletePage))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallCompletePage>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.InstallProgressPageViewModel))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.InstallProgressPageViewModel>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallProgressPage))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallProgressPage>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.LandingPageViewModel))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.LandingPageViewModel>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Play.Games.BrandedInstaller.Lib.Views.LandingPage))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.Views.LandingPage>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Play.Games.BrandedInstaller.Lib.MainProcessRunner))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.MainProcessRunner>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.MainWindowViewModel))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.MainWindowViewModel>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Play.Games.DIUtils.IRequirement<global::System.Windows.Navigation.NavigationService>))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.DIUtils.IRequirement<global::System.Windows.Navigation.NavigationService>>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.WpfUtils.Navigation.INavigationController>))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.WpfUtils.Navigation.INavigationController>>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.SplashPage>))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.SplashPage>>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.LandingPage>))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.LandingPage>>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallProgressPage>))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallProgressPage>>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallCompletePage>))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallCompletePage>>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.ErrorPage>))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.ErrorPage>>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Play.Games.BrandedInstaller.Lib.Views.MainWindow))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.Views.MainWindow>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.SplashPageViewModel))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.SplashPageViewModel>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Play.Games.BrandedInstaller.Lib.Views.SplashPage))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.Views.SplashPage>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Google.Play.Games.BrandedInstaller.Lib.FileEntryExtractor))
        {
            dependencies = ((IDirectDependenciesProvider<global::Google.Play.Games.BrandedInstaller.Lib.FileEntryExtractor>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::System.IServiceProvider))
        {
            dependencies = ((IDirectDependenciesProvider<global::System.IServiceProvider>)this).GetDirectDependencies();
        }
        else if (serviceType == typeof(global::Microsoft.Extensions.DependencyInjection.IServiceProviderIsService))
        {
            dependencies = ((IDirectDependenciesProvider<global::Microsoft.Extensions.DependencyInjection.IServiceProviderIsService>)this).GetDirectDependencies();
        }
        else
        {
            throw global::Jab.JabHelpers.CreateServiceNotFoundException(serviceType);
        }
        return dependencies;
    }

    public Scope CreateScope()
    {
        return new Scope(
            this);
    }

    bool global::Microsoft.Extensions.DependencyInjection.IServiceProviderIsService.IsService(global::System.Type service)
    {
        return typeof(global::Google.Play.Games.BrandedInstaller.Lib.IInstallerEnvironment) == service
            || typeof(global::Google.Play.Games.InstallerPhenotype.IInstallerPhenotypeInterop) == service
            || typeof(global::Google.Play.Games.InstallerPhenotype.IInstallerPhenotypeLibrary) == service
            || typeof(global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.MutableInstallerState) == service
            || typeof(global::Google.Play.Games.BrandedInstaller.Lib.TagReader) == service
            || typeof(global::Google.Draroro.Utils.SystemNative.IKernel32NativeMethods) == service
            || typeof(global::Google.Play.Games.BrandedInstaller.Lib.GrpcNativeLibraryLoader) == service
            || typeof(global::Google.Play.Games.BrandedInstaller.Lib.LogFileManager) == service
            || typeof(global::Google.Play.Games.CrashReport.ICrashpadInterop) == service
            || typeof(global::Google.Play.Games.CrashReport.ICrashReporter) == service
            || typeof(global::Google.Play.Games.BrandedInstaller.Lib.Crash.ICrashMonitor) == service
            || typeof(global::Google.Play.Games.DIUtils.Internal.Hut) == service
            || typeof(global::Google.Play.Games.DIUtils.IRequirement<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder>) == service
            || typeof(global::Google.Play.Games.BrandedInstaller.Lib.Metrics.RecorderManager) == service
            || typeof(global::Google.Play.Games.Gateway.GrpcChannelCreator) == service
            || typeof(global::Google.Play.Games.BrandedInstaller.Lib.FeedbackUploader) == service
            || typeof(global::System.Windows.Threading.Dispatcher) == service
            || typeof(global::Google.Play.Games.BrandedInstaller.Lib.Phenotype.IPhenotypeClient) == service
            || typeof(global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IStartUpHandler) == service
            || typeof(global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IInstallHandler>) == service
            || typeof(global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IEndStateHandler>) == service
            || typeof(global::Google.Play.Games.BrandedInstaller.Lib.IInstallerStateMachine) == service
            || typeof(global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder>) == service
            || typeof(global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder) == service
            || typeof(global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IEndStateHandler) == service
            || typeof(global::Google.Play.Games.BrandedInstaller.Lib.Ipc.IpcDispatcherService) == service
            || typeof(global::Google.Play.Games.BrandedInstaller.Lib.Folder.IInstallFolderFixer) == service
            || typeof(global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IInstallLoggingHandler) == service
            || typeof(global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IInstallHandler) == service
            || typeof(global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.MainWindow>) == service
            || typeof(global::Google.Play.Games.BrandedInstaller.Lib.App) == service
            || typeof(global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Installing.InstallerRunner>) == service
            || typeof(global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.MainProcessRunner>) == service
            || typeof(global::Google.Play.Games.BrandedInstaller.Lib.EntryPoint) == service
            || typeof(global::Google.Play.Games.BrandedInstaller.Lib.Launcher.IUrlLauncher) == service
            || typeof(global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.SendFeedbackButtonViewModel) == service
            || typeof(global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.ErrorPageViewModel) == service
            || typeof(global::Google.Play.Games.BrandedInstaller.Lib.Views.ErrorPage) == service
            || typeof(global::Google.Play.Games.DIUtils.IResolvable<global::System.Windows.Navigation.NavigationService>) == service
            || typeof(global::Google.Play.Games.WpfUtils.Navigation.INavigationController) == service
            || typeof(global::Google.Play.Games.BrandedInstaller.Lib.Installing.InstallerRunner) == service
            || typeof(global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.InstallCompletePageViewModel) == service
            || typeof(global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallCompletePage) == service
            || typeof(global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.InstallProgressPageViewModel) == service
            || typeof(global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallProgressPage) == service
            || typeof(global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.LandingPageViewModel) == service
            || typeof(global::Google.Play.Games.BrandedInstaller.Lib.Views.LandingPage) == service
            || typeof(global::Google.Play.Games.BrandedInstaller.Lib.MainProcessRunner) == service
            || typeof(global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.MainWindowViewModel) == service
            || typeof(global::Google.Play.Games.DIUtils.IRequirement<global::System.Windows.Navigation.NavigationService>) == service
            || typeof(global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.WpfUtils.Navigation.INavigationController>) == service
            || typeof(global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.SplashPage>) == service
            || typeof(global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.LandingPage>) == service
            || typeof(global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallProgressPage>) == service
            || typeof(global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallCompletePage>) == service
            || typeof(global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.ErrorPage>) == service
            || typeof(global::Google.Play.Games.BrandedInstaller.Lib.Views.MainWindow) == service
            || typeof(global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.SplashPageViewModel) == service
            || typeof(global::Google.Play.Games.BrandedInstaller.Lib.Views.SplashPage) == service
            || typeof(global::Google.Play.Games.BrandedInstaller.Lib.FileEntryExtractor) == service
            || typeof(global::System.IServiceProvider) == service
            || typeof(global::Microsoft.Extensions.DependencyInjection.IServiceProviderIsService) == service
            ;
    }


    private ProdInstallerServiceProvider.Scope GetRootScope()
    {
        if (_rootScope is null)
        {
            lock (this)
            {
                if (_rootScope is null)
                {
                    _rootScope = CreateScope();
                }
            }
        }
        return _rootScope;
    }

    private ProdInstallerServiceProvider.Scope? _rootScope;

    internal static void DisposeIfDisposable(global::System.Object? value)
    {
        if (value is global::System.IDisposable disposable)
        {
            disposable.Dispose();
        }
    }

    internal static global::System.Threading.Tasks.ValueTask DisposeIfDisposableAsync(global::System.Object? value)
    {
        if (value is global::System.IAsyncDisposable asyncDisposable)
        {
            return asyncDisposable.DisposeAsync();
        }
        else if (value is global::System.IDisposable disposable)
        {
            disposable.Dispose();
        }
        return default;
    }
}
