using System.CodeDom.Compiler;
using System.Diagnostics;
using Jab;

namespace Google.Play.Games.BrandedInstaller.Prod;

internal partial class ProdInstallerServiceProvider
{
    /// <summary>
    /// A scope of the container, written as Jab generates it: scoped services (the Hut and the
    /// IResolvable&lt;&gt;/IRequirement&lt;&gt; built from it) live once per scope, singletons come from the
    /// root, and transients are built here from this scope's services. It provides the services its
    /// resolvables can reach. IMetricsRecorder and NavigationService resolve from fulfilment: their
    /// IRequirement and IResolvable meet in this scope's Hut (IMetricsRecorder is also registered
    /// directly, through ResolveFromFulfillment, which reads the fulfilled value back).
    /// </summary>
    [GeneratedCode("Jab", "0.12.0.0")]
    public partial class Scope : global::System.IDisposable,
        global::System.IAsyncDisposable,
        global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.IInstallerEnvironment>,
        global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.MutableInstallerState>,
        global::Jab.IServiceProvider<global::Google.Draroro.Utils.SystemNative.IKernel32NativeMethods>,
        global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.Crash.ICrashMonitor>,
        global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.Internal.Hut>,
        global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IRequirement<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder>>,
        global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.FeedbackUploader>,
        global::Jab.IServiceProvider<global::System.Windows.Threading.Dispatcher>,
        global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.Phenotype.IPhenotypeClient>,
        global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IInstallHandler>>,
        global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IEndStateHandler>>,
        global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.IInstallerStateMachine>,
        global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder>>,
        global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder>,
        global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IEndStateHandler>,
        global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.Ipc.IpcDispatcherService>,
        global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.Folder.IInstallFolderFixer>,
        global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IInstallLoggingHandler>,
        global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IInstallHandler>,
        global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.MainWindow>>,
        global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.App>,
        global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Installing.InstallerRunner>>,
        global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.MainProcessRunner>>,
        global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.Launcher.IUrlLauncher>,
        global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.SendFeedbackButtonViewModel>,
        global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.ErrorPageViewModel>,
        global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.Views.ErrorPage>,
        global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IResolvable<global::System.Windows.Navigation.NavigationService>>,
        global::Jab.IServiceProvider<global::Google.Play.Games.WpfUtils.Navigation.INavigationController>,
        global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.Installing.InstallerRunner>,
        global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.InstallCompletePageViewModel>,
        global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallCompletePage>,
        global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.InstallProgressPageViewModel>,
        global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallProgressPage>,
        global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.LandingPageViewModel>,
        global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.Views.LandingPage>,
        global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.MainProcessRunner>,
        global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.MainWindowViewModel>,
        global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IRequirement<global::System.Windows.Navigation.NavigationService>>,
        global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.WpfUtils.Navigation.INavigationController>>,
        global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.SplashPage>>,
        global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.LandingPage>>,
        global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallProgressPage>>,
        global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallCompletePage>>,
        global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.ErrorPage>>,
        global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.Views.MainWindow>,
        global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.SplashPageViewModel>,
        global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.Views.SplashPage>,
        global::Google.Play.Games.DIUtils.IResolvesFromFulfillment<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder>,
        global::Google.Play.Games.DIUtils.IResolvesFromFulfillment<global::System.Windows.Navigation.NavigationService>
    {
        private readonly ProdInstallerServiceProvider _root;

        public Scope(ProdInstallerServiceProvider root)
        {
            _root = root;
        }

        global::Google.Play.Games.BrandedInstaller.Lib.IInstallerEnvironment global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.IInstallerEnvironment>.GetService()
        {
            return _root.GetService<global::Google.Play.Games.BrandedInstaller.Lib.IInstallerEnvironment>();
        }

        global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.MutableInstallerState global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.MutableInstallerState>.GetService()
        {
            return _root.GetService<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.MutableInstallerState>();
        }

        global::Google.Draroro.Utils.SystemNative.IKernel32NativeMethods global::Jab.IServiceProvider<global::Google.Draroro.Utils.SystemNative.IKernel32NativeMethods>.GetService()
        {
            return _root.GetService<global::Google.Draroro.Utils.SystemNative.IKernel32NativeMethods>();
        }

        global::Google.Play.Games.BrandedInstaller.Lib.Crash.ICrashMonitor global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.Crash.ICrashMonitor>.GetService()
        {
            return _root.GetService<global::Google.Play.Games.BrandedInstaller.Lib.Crash.ICrashMonitor>();
        }

        private global::Google.Play.Games.DIUtils.Internal.Hut? _Hut;
        global::Google.Play.Games.DIUtils.Internal.Hut global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.Internal.Hut>.GetService()
        {
            if (_Hut is null)
            {
                lock (this)
                {
                    if (_Hut is null)
                    {
                        _Hut = new global::Google.Play.Games.DIUtils.Internal.Hut();
                    }
                }
            }
            return _Hut;
        }

        private global::Google.Play.Games.DIUtils.IRequirement<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder>? _IRequirement_IMetricsRecorder;
        global::Google.Play.Games.DIUtils.IRequirement<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder> global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IRequirement<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder>>.GetService()
        {
            if (_IRequirement_IMetricsRecorder is null)
            {
                lock (this)
                {
                    if (_IRequirement_IMetricsRecorder is null)
                    {
                        _IRequirement_IMetricsRecorder = ((global::Google.Play.Games.DIUtils.IResolvesFromFulfillment<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder>)this).CreateRequirement<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder>(
                            GetService<global::Google.Play.Games.DIUtils.Internal.Hut>());
                    }
                }
            }
            return _IRequirement_IMetricsRecorder;
        }

        global::Google.Play.Games.BrandedInstaller.Lib.FeedbackUploader global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.FeedbackUploader>.GetService()
        {
            return _root.GetService<global::Google.Play.Games.BrandedInstaller.Lib.FeedbackUploader>();
        }

        global::System.Windows.Threading.Dispatcher global::Jab.IServiceProvider<global::System.Windows.Threading.Dispatcher>.GetService()
        {
            return _root.GetService<global::System.Windows.Threading.Dispatcher>();
        }

        global::Google.Play.Games.BrandedInstaller.Lib.Phenotype.IPhenotypeClient global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.Phenotype.IPhenotypeClient>.GetService()
        {
            return _root.GetService<global::Google.Play.Games.BrandedInstaller.Lib.Phenotype.IPhenotypeClient>();
        }

        private global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IInstallHandler>? _IResolvable_IInstallHandler;
        global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IInstallHandler> global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IInstallHandler>>.GetService()
        {
            if (_IResolvable_IInstallHandler is null)
            {
                lock (this)
                {
                    if (_IResolvable_IInstallHandler is null)
                    {
                        _IResolvable_IInstallHandler = this.CreateResolvable<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IInstallHandler>(
                            GetService<global::Google.Play.Games.DIUtils.Internal.Hut>());
                    }
                }
            }
            return _IResolvable_IInstallHandler;
        }

        private global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IEndStateHandler>? _IResolvable_IEndStateHandler;
        global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IEndStateHandler> global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IEndStateHandler>>.GetService()
        {
            if (_IResolvable_IEndStateHandler is null)
            {
                lock (this)
                {
                    if (_IResolvable_IEndStateHandler is null)
                    {
                        _IResolvable_IEndStateHandler = this.CreateResolvable<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IEndStateHandler>(
                            GetService<global::Google.Play.Games.DIUtils.Internal.Hut>());
                    }
                }
            }
            return _IResolvable_IEndStateHandler;
        }

        global::Google.Play.Games.BrandedInstaller.Lib.IInstallerStateMachine global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.IInstallerStateMachine>.GetService()
        {
            return _root.GetService<global::Google.Play.Games.BrandedInstaller.Lib.IInstallerStateMachine>();
        }

        private global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder>? _IResolvable_IMetricsRecorder;
        global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder> global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder>>.GetService()
        {
            if (_IResolvable_IMetricsRecorder is null)
            {
                lock (this)
                {
                    if (_IResolvable_IMetricsRecorder is null)
                    {
                        _IResolvable_IMetricsRecorder = ((global::Google.Play.Games.DIUtils.IResolvesFromFulfillment<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder>)this).CreateResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder>(
                            GetService<global::Google.Play.Games.DIUtils.Internal.Hut>());
                    }
                }
            }
            return _IResolvable_IMetricsRecorder;
        }

        global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder>.GetService()
        {
            var service = ResolveFromFulfillment(
                GetService<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder>>());
            TryAddDisposable(service);
            return service;
        }

        global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IEndStateHandler global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IEndStateHandler>.GetService()
        {
            var service = new global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.EndStateHandler(
                GetService<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.MutableInstallerState>(),
                GetService<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder>());
            TryAddDisposable(service);
            return service;
        }

        global::Google.Play.Games.BrandedInstaller.Lib.Ipc.IpcDispatcherService global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.Ipc.IpcDispatcherService>.GetService()
        {
            var service = new global::Google.Play.Games.BrandedInstaller.Lib.Ipc.IpcDispatcherService();
            TryAddDisposable(service);
            return service;
        }

        global::Google.Play.Games.BrandedInstaller.Lib.Folder.IInstallFolderFixer global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.Folder.IInstallFolderFixer>.GetService()
        {
            var service = new global::Google.Play.Games.BrandedInstaller.Lib.Folder.InstallFolderFixer(
                GetService<global::Google.Play.Games.BrandedInstaller.Lib.IInstallerEnvironment>());
            TryAddDisposable(service);
            return service;
        }

        global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IInstallLoggingHandler global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.IInstallLoggingHandler>.GetService()
        {
            var service = new global::Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl.InstallLoggingHandler(
                GetService<global::Google.Play.Games.BrandedInstaller.Lib.Metrics.IMetricsRecorder>());
            TryAddDisposable(service);
            return service;
        }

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

        private global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.MainWindow>? _IResolvable_MainWindow;
        global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.MainWindow> global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.MainWindow>>.GetService()
        {
            if (_IResolvable_MainWindow is null)
            {
                lock (this)
                {
                    if (_IResolvable_MainWindow is null)
                    {
                        _IResolvable_MainWindow = this.CreateResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.MainWindow>(
                            GetService<global::Google.Play.Games.DIUtils.Internal.Hut>());
                    }
                }
            }
            return _IResolvable_MainWindow;
        }

        global::Google.Play.Games.BrandedInstaller.Lib.App global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.App>.GetService()
        {
            var service = new global::Google.Play.Games.BrandedInstaller.Lib.App(
                GetService<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.MainWindow>>());
            TryAddDisposable(service);
            return service;
        }

        private global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Installing.InstallerRunner>? _IResolvable_InstallerRunner;
        global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Installing.InstallerRunner> global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Installing.InstallerRunner>>.GetService()
        {
            if (_IResolvable_InstallerRunner is null)
            {
                lock (this)
                {
                    if (_IResolvable_InstallerRunner is null)
                    {
                        _IResolvable_InstallerRunner = this.CreateResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Installing.InstallerRunner>(
                            GetService<global::Google.Play.Games.DIUtils.Internal.Hut>());
                    }
                }
            }
            return _IResolvable_InstallerRunner;
        }

        private global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.MainProcessRunner>? _IResolvable_MainProcessRunner;
        global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.MainProcessRunner> global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.MainProcessRunner>>.GetService()
        {
            if (_IResolvable_MainProcessRunner is null)
            {
                lock (this)
                {
                    if (_IResolvable_MainProcessRunner is null)
                    {
                        _IResolvable_MainProcessRunner = this.CreateResolvable<global::Google.Play.Games.BrandedInstaller.Lib.MainProcessRunner>(
                            GetService<global::Google.Play.Games.DIUtils.Internal.Hut>());
                    }
                }
            }
            return _IResolvable_MainProcessRunner;
        }

        global::Google.Play.Games.BrandedInstaller.Lib.Launcher.IUrlLauncher global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.Launcher.IUrlLauncher>.GetService()
        {
            var service = new global::Google.Play.Games.BrandedInstaller.Lib.Launcher.UrlLauncher();
            TryAddDisposable(service);
            return service;
        }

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

        global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.ErrorPageViewModel global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.ErrorPageViewModel>.GetService()
        {
            var service = new global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.ErrorPageViewModel(
                GetService<global::Google.Play.Games.BrandedInstaller.Lib.IInstallerStateMachine>(),
                GetService<global::Google.Play.Games.BrandedInstaller.Lib.Launcher.IUrlLauncher>(),
                GetService<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.SendFeedbackButtonViewModel>());
            TryAddDisposable(service);
            return service;
        }

        global::Google.Play.Games.BrandedInstaller.Lib.Views.ErrorPage global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.Views.ErrorPage>.GetService()
        {
            var service = new global::Google.Play.Games.BrandedInstaller.Lib.Views.ErrorPage(
                GetService<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.ErrorPageViewModel>());
            TryAddDisposable(service);
            return service;
        }

        private global::Google.Play.Games.DIUtils.IResolvable<global::System.Windows.Navigation.NavigationService>? _IResolvable_NavigationService;
        global::Google.Play.Games.DIUtils.IResolvable<global::System.Windows.Navigation.NavigationService> global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IResolvable<global::System.Windows.Navigation.NavigationService>>.GetService()
        {
            if (_IResolvable_NavigationService is null)
            {
                lock (this)
                {
                    if (_IResolvable_NavigationService is null)
                    {
                        _IResolvable_NavigationService = ((global::Google.Play.Games.DIUtils.IResolvesFromFulfillment<global::System.Windows.Navigation.NavigationService>)this).CreateResolvable<global::System.Windows.Navigation.NavigationService>(
                            GetService<global::Google.Play.Games.DIUtils.Internal.Hut>());
                    }
                }
            }
            return _IResolvable_NavigationService;
        }

        global::Google.Play.Games.WpfUtils.Navigation.INavigationController global::Jab.IServiceProvider<global::Google.Play.Games.WpfUtils.Navigation.INavigationController>.GetService()
        {
            var service = new global::Google.Play.Games.WpfUtils.Navigation.NavigationController(
                GetService<global::Google.Play.Games.DIUtils.IResolvable<global::System.Windows.Navigation.NavigationService>>());
            TryAddDisposable(service);
            return service;
        }

        global::Google.Play.Games.BrandedInstaller.Lib.Installing.InstallerRunner global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.Installing.InstallerRunner>.GetService()
        {
            var service = new global::Google.Play.Games.BrandedInstaller.Lib.Installing.InstallerRunner(
                GetService<global::Google.Play.Games.BrandedInstaller.Lib.IInstallerEnvironment>(),
                GetService<global::Google.Play.Games.BrandedInstaller.Lib.Ipc.IpcDispatcherService>(),
                GetService<global::Google.Play.Games.BrandedInstaller.Lib.Crash.ICrashMonitor>());
            TryAddDisposable(service);
            return service;
        }

        global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.InstallCompletePageViewModel global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.InstallCompletePageViewModel>.GetService()
        {
            var service = new global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.InstallCompletePageViewModel(
                GetService<global::Google.Play.Games.BrandedInstaller.Lib.IInstallerStateMachine>(),
                GetService<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.SendFeedbackButtonViewModel>());
            TryAddDisposable(service);
            return service;
        }

        global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallCompletePage global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallCompletePage>.GetService()
        {
            var service = new global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallCompletePage(
                GetService<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.InstallCompletePageViewModel>());
            TryAddDisposable(service);
            return service;
        }

        global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.InstallProgressPageViewModel global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.InstallProgressPageViewModel>.GetService()
        {
            var service = new global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.InstallProgressPageViewModel(
                GetService<global::Google.Play.Games.BrandedInstaller.Lib.IInstallerStateMachine>(),
                GetService<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.SendFeedbackButtonViewModel>());
            TryAddDisposable(service);
            return service;
        }

        global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallProgressPage global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallProgressPage>.GetService()
        {
            var service = new global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallProgressPage(
                GetService<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.InstallProgressPageViewModel>());
            TryAddDisposable(service);
            return service;
        }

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

        global::Google.Play.Games.BrandedInstaller.Lib.Views.LandingPage global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.Views.LandingPage>.GetService()
        {
            var service = new global::Google.Play.Games.BrandedInstaller.Lib.Views.LandingPage(
                GetService<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.LandingPageViewModel>());
            TryAddDisposable(service);
            return service;
        }

        global::Google.Play.Games.BrandedInstaller.Lib.MainProcessRunner global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.MainProcessRunner>.GetService()
        {
            var service = new global::Google.Play.Games.BrandedInstaller.Lib.MainProcessRunner(
                GetService<global::Google.Play.Games.BrandedInstaller.Lib.IInstallerStateMachine>(),
                GetService<global::Google.Play.Games.BrandedInstaller.Lib.App>());
            TryAddDisposable(service);
            return service;
        }

        global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.MainWindowViewModel global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.MainWindowViewModel>.GetService()
        {
            var service = new global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.MainWindowViewModel(
                GetService<global::Google.Play.Games.BrandedInstaller.Lib.IInstallerStateMachine>());
            TryAddDisposable(service);
            return service;
        }

        private global::Google.Play.Games.DIUtils.IRequirement<global::System.Windows.Navigation.NavigationService>? _IRequirement_NavigationService;
        global::Google.Play.Games.DIUtils.IRequirement<global::System.Windows.Navigation.NavigationService> global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IRequirement<global::System.Windows.Navigation.NavigationService>>.GetService()
        {
            if (_IRequirement_NavigationService is null)
            {
                lock (this)
                {
                    if (_IRequirement_NavigationService is null)
                    {
                        _IRequirement_NavigationService = ((global::Google.Play.Games.DIUtils.IResolvesFromFulfillment<global::System.Windows.Navigation.NavigationService>)this).CreateRequirement<global::System.Windows.Navigation.NavigationService>(
                            GetService<global::Google.Play.Games.DIUtils.Internal.Hut>());
                    }
                }
            }
            return _IRequirement_NavigationService;
        }

        private global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.WpfUtils.Navigation.INavigationController>? _IResolvable_INavigationController;
        global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.WpfUtils.Navigation.INavigationController> global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.WpfUtils.Navigation.INavigationController>>.GetService()
        {
            if (_IResolvable_INavigationController is null)
            {
                lock (this)
                {
                    if (_IResolvable_INavigationController is null)
                    {
                        _IResolvable_INavigationController = this.CreateResolvable<global::Google.Play.Games.WpfUtils.Navigation.INavigationController>(
                            GetService<global::Google.Play.Games.DIUtils.Internal.Hut>());
                    }
                }
            }
            return _IResolvable_INavigationController;
        }

        private global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.SplashPage>? _IResolvable_SplashPage;
        global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.SplashPage> global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.SplashPage>>.GetService()
        {
            if (_IResolvable_SplashPage is null)
            {
                lock (this)
                {
                    if (_IResolvable_SplashPage is null)
                    {
                        _IResolvable_SplashPage = this.CreateResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.SplashPage>(
                            GetService<global::Google.Play.Games.DIUtils.Internal.Hut>());
                    }
                }
            }
            return _IResolvable_SplashPage;
        }

        private global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.LandingPage>? _IResolvable_LandingPage;
        global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.LandingPage> global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.LandingPage>>.GetService()
        {
            if (_IResolvable_LandingPage is null)
            {
                lock (this)
                {
                    if (_IResolvable_LandingPage is null)
                    {
                        _IResolvable_LandingPage = this.CreateResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.LandingPage>(
                            GetService<global::Google.Play.Games.DIUtils.Internal.Hut>());
                    }
                }
            }
            return _IResolvable_LandingPage;
        }

        private global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallProgressPage>? _IResolvable_InstallProgressPage;
        global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallProgressPage> global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallProgressPage>>.GetService()
        {
            if (_IResolvable_InstallProgressPage is null)
            {
                lock (this)
                {
                    if (_IResolvable_InstallProgressPage is null)
                    {
                        _IResolvable_InstallProgressPage = this.CreateResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallProgressPage>(
                            GetService<global::Google.Play.Games.DIUtils.Internal.Hut>());
                    }
                }
            }
            return _IResolvable_InstallProgressPage;
        }

        private global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallCompletePage>? _IResolvable_InstallCompletePage;
        global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallCompletePage> global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallCompletePage>>.GetService()
        {
            if (_IResolvable_InstallCompletePage is null)
            {
                lock (this)
                {
                    if (_IResolvable_InstallCompletePage is null)
                    {
                        _IResolvable_InstallCompletePage = this.CreateResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.InstallCompletePage>(
                            GetService<global::Google.Play.Games.DIUtils.Internal.Hut>());
                    }
                }
            }
            return _IResolvable_InstallCompletePage;
        }

        private global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.ErrorPage>? _IResolvable_ErrorPage;
        global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.ErrorPage> global::Jab.IServiceProvider<global::Google.Play.Games.DIUtils.IResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.ErrorPage>>.GetService()
        {
            if (_IResolvable_ErrorPage is null)
            {
                lock (this)
                {
                    if (_IResolvable_ErrorPage is null)
                    {
                        _IResolvable_ErrorPage = this.CreateResolvable<global::Google.Play.Games.BrandedInstaller.Lib.Views.ErrorPage>(
                            GetService<global::Google.Play.Games.DIUtils.Internal.Hut>());
                    }
                }
            }
            return _IResolvable_ErrorPage;
        }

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

        global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.SplashPageViewModel global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.SplashPageViewModel>.GetService()
        {
            var service = new global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.SplashPageViewModel(
                GetService<global::Google.Play.Games.BrandedInstaller.Lib.IInstallerStateMachine>());
            TryAddDisposable(service);
            return service;
        }

        global::Google.Play.Games.BrandedInstaller.Lib.Views.SplashPage global::Jab.IServiceProvider<global::Google.Play.Games.BrandedInstaller.Lib.Views.SplashPage>.GetService()
        {
            var service = new global::Google.Play.Games.BrandedInstaller.Lib.Views.SplashPage(
                GetService<global::Google.Play.Games.BrandedInstaller.Lib.ViewModels.SplashPageViewModel>());
            TryAddDisposable(service);
            return service;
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
            DisposeIfDisposable(_Hut);
            DisposeIfDisposable(_IRequirement_IMetricsRecorder);
            DisposeIfDisposable(_IResolvable_IInstallHandler);
            DisposeIfDisposable(_IResolvable_IEndStateHandler);
            DisposeIfDisposable(_IResolvable_IMetricsRecorder);
            DisposeIfDisposable(_IResolvable_MainWindow);
            DisposeIfDisposable(_IResolvable_InstallerRunner);
            DisposeIfDisposable(_IResolvable_MainProcessRunner);
            DisposeIfDisposable(_IResolvable_NavigationService);
            DisposeIfDisposable(_IRequirement_NavigationService);
            DisposeIfDisposable(_IResolvable_INavigationController);
            DisposeIfDisposable(_IResolvable_SplashPage);
            DisposeIfDisposable(_IResolvable_LandingPage);
            DisposeIfDisposable(_IResolvable_InstallProgressPage);
            DisposeIfDisposable(_IResolvable_InstallCompletePage);
            DisposeIfDisposable(_IResolvable_ErrorPage);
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
            await DisposeIfDisposableAsync(_Hut);
            await DisposeIfDisposableAsync(_IRequirement_IMetricsRecorder);
            await DisposeIfDisposableAsync(_IResolvable_IInstallHandler);
            await DisposeIfDisposableAsync(_IResolvable_IEndStateHandler);
            await DisposeIfDisposableAsync(_IResolvable_IMetricsRecorder);
            await DisposeIfDisposableAsync(_IResolvable_MainWindow);
            await DisposeIfDisposableAsync(_IResolvable_InstallerRunner);
            await DisposeIfDisposableAsync(_IResolvable_MainProcessRunner);
            await DisposeIfDisposableAsync(_IResolvable_NavigationService);
            await DisposeIfDisposableAsync(_IRequirement_NavigationService);
            await DisposeIfDisposableAsync(_IResolvable_INavigationController);
            await DisposeIfDisposableAsync(_IResolvable_SplashPage);
            await DisposeIfDisposableAsync(_IResolvable_LandingPage);
            await DisposeIfDisposableAsync(_IResolvable_InstallProgressPage);
            await DisposeIfDisposableAsync(_IResolvable_InstallCompletePage);
            await DisposeIfDisposableAsync(_IResolvable_ErrorPage);
            if (_disposables != null)
            {
                foreach (var disposable in _disposables)
                {
                    await DisposeIfDisposableAsync(disposable);
                }
            }
        }
    }
}
