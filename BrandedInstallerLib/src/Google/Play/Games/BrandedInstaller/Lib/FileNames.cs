/*
 * Holds constant file names of executables and libraries in the workspace; CrashMonitor joins the
 * crashpad handler name with the workspace folder to register that handler.
 */
namespace Google.Play.Games.BrandedInstaller.Lib;

/// <summary>
/// Names of files expected in the install workspace.
/// </summary>
public static class FileNames
{
    public const string GoogleUpdateSetupExeName = "UpdaterSetup.exe";
    public const string CrashReportingDllName = "CrashReporting.dll";
    /// <summary>
    /// CrashMonitor.Dispose strips ".exe" from this name to look up processes to kill.
    /// </summary>
    public const string CrashpadHandlerExeName = "crashpad_handler.exe";
    public const string RecorderDelegateLibDllName = "recorder_delegate_lib.dll";
    public const string PhenotypeDelegateLibDllName = "installer_phenotype_delegate_lib.dll";
    public const string GrpcCSharpExtX64Name = "grpc_csharp_ext.x64.dll";
}
