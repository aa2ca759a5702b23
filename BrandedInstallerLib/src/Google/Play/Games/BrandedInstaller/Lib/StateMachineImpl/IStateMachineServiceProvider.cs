using Google.Draroro.Utils.SystemNative;
using Google.Play.Games.BrandedInstaller.Lib.Metrics;
using Google.Play.Games.BrandedInstaller.Lib.Phenotype;
using Google.Play.Games.CrashReport;
using Google.Play.Games.InstallerPhenotype;
using Jab;

namespace Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl
{
    // Jab module of the state machine, its handlers and the native interop they reach. The
    // installer state, the state machine and the interop objects are singletons so every consumer
    // shares one; the handlers are built on each resolution (the install and end-state handlers
    // lazily, through IResolvable).
    [ServiceProviderModule]
    [Singleton(typeof(IInstallerPhenotypeInterop), typeof(InstallerPhenotypeInterop))]
    [Singleton(typeof(IInstallerPhenotypeLibrary), typeof(InstallerPhenotypeLibrary))]
    [Singleton(typeof(MutableInstallerState))]
    [Singleton(typeof(IKernel32NativeMethods), typeof(Kernel32NativeMethods))]
    [Singleton(typeof(ICrashpadInterop), typeof(CrashpadInterop))]
    [Transient(typeof(RecorderManager))]
    [Singleton(typeof(IPhenotypeClient), typeof(PhenotypeClient))]
    [Transient(typeof(IStartUpHandler), typeof(StartUpHandler))]
    [Singleton(typeof(IInstallerStateMachine), typeof(InstallerStateMachine))]
    [Transient(typeof(IEndStateHandler), typeof(EndStateHandler))]
    [Transient(typeof(IInstallLoggingHandler), typeof(InstallLoggingHandler))]
    [Transient(typeof(IInstallHandler), typeof(InstallHandler))]
    public interface IStateMachineServiceProvider
    {
    }
}
