/*
 * Extracts the compressed gRPC native extension DLL embedded as a Costura resource in the entry
 * assembly, writes it into a folder, loads it, and points GrpcChannelCreator at the written path.
 * If extraction fails but an earlier copy already sits at the target path, that copy is accepted.
 * Dispose unloads the module by calling FreeLibrary until it reports failure. The handle is
 * swapped to zero atomically so that only one Dispose call frees it.
 */
using System;
using System.Reflection;
using System.IO;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Google.Play.Games.Gateway;
using Google.Play.Games.Logging;
using Google.Draroro.Utils.SystemNative;
using Logger = Google.Play.Games.Logging.Logger;

namespace Google.Play.Games.BrandedInstaller.Lib
{
    public class GrpcNativeLibraryLoader : IDisposable
    {
        private const string GrpcExtDll = FileNames.GrpcCSharpExtX64Name;
        private static readonly Logger _log = Logger.ForEnclosingType();
        private IntPtr _grpcCSharpExtHModule;
        private readonly IKernel32NativeMethods _kernel32NativeMethods;

        public GrpcNativeLibraryLoader(IKernel32NativeMethods kernel32NativeMethods)
        {
            _kernel32NativeMethods = kernel32NativeMethods;
        }

        public async Task<bool> TryExtractGrpcDllFromCosturaResourceAsync(string destFolder)
        {
            // Starts empty so that if Path.Combine throws, File.Exists("") is false and the call
            // returns false.
            var filePath = "";
            var fileCreated = false;
            try
            {
                var assembly = Assembly.GetEntryAssembly();
                filePath = Path.Combine(destFolder, GrpcExtDll);
                // A missing resource yields null, which makes the DeflateStream constructor throw
                // before fileCreated is set.
                using var resourceStream = assembly.GetManifestResourceStream($"costura.{GrpcExtDll}.compressed");
                using var decompressStream = new DeflateStream(resourceStream, CompressionMode.Decompress);
                using var fileStream = File.Create(filePath);
                // Set as soon as the file is on disk, so any later failure is reported as a
                // failure instead of falling back to an existing copy.
                fileCreated = true;
                await decompressStream.CopyToAsync(fileStream);

                _grpcCSharpExtHModule = _kernel32NativeMethods.LoadLibrary(filePath);

                GrpcChannelCreator.CsharpExtOverrideLocation = filePath;
            }
            catch (Exception e)
            {
                // A failure before this call created the file still counts as success if a copy of
                // the DLL already exists at filePath; one that this call began writing may be cut short.
                if (fileCreated || !File.Exists(filePath))
                {
                    _log.Warn($"Unable to extract {GrpcExtDll}. {e}");
                    return false;
                }

                // On this path LoadLibrary and the override location are skipped, so the handle
                // keeps its previous value and Dispose frees only an earlier load.
                _log.Warn($"Unable to extract {GrpcExtDll}. Using file already on disk. {e}");
            }

            return true;
        }

        public void Dispose()
        {
            try
            {
                // Exchange clears the field atomically, so among concurrent or repeated Dispose
                // calls only one sees the handle.
                var grpcCSharpExtHModule = Interlocked.Exchange(ref _grpcCSharpExtHModule, IntPtr.Zero);
                if (grpcCSharpExtHModule != IntPtr.Zero)
                {
                    // This library might get loaded multiple times, we should free as many times as it's been loaded
                    int freeCount = 0;
                    while (_kernel32NativeMethods.FreeLibrary(grpcCSharpExtHModule))
                    {
                        freeCount++;
                    }

                    _log.Debug($"Freed Grpc CSharp Ext HModule after {freeCount} calls");
                }
            }
            catch (Exception e)
            {
                _log.Error($"Failed to free Grpc CSharp Ext HModule: {e}");
            }
        }
    }
}
