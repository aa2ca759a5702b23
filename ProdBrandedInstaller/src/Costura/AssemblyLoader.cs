/*
 * Resolves assemblies the runtime cannot find by loading them from this assembly's own embedded
 * manifest resources. Attach hooks ResolveAssembly onto the current AppDomain's AssemblyResolve
 * event. Each request is then checked in turn against a cache of names already known to fail,
 * against assemblies already loaded in the domain, and against the resource tables built by the
 * static constructor. Deflate-compressed resources are inflated into memory and loaded, together
 * with their symbols when a symbol resource is listed. Names that find no resource are cached, so
 * later requests for them return null at once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Threading;


namespace Costura
{
    static class AssemblyLoader
    {
        /// <summary>
        /// Guards nullCache, which ResolveAssembly can reach from several threads at once.
        /// </summary>
        static object nullCacheLock = new object();
        /// <summary>
        /// Keyed by the full requested name string (e.Name); only the presence of a key is ever
        /// checked, not its value.
        /// </summary>
        static Dictionary<string, bool> nullCache = new Dictionary<string, bool>();
        /// <summary>
        /// Maps a lowercase simple name, or a culture-prefixed one such as "de.utils", to the
        /// manifest resource name that holds the assembly.
        /// </summary>
        static Dictionary<string, string> assemblyNames = new Dictionary<string, string>();
        /// <summary>
        /// Same keys as assemblyNames, but only for the names that also have an embedded symbol
        /// resource.
        /// </summary>
        static Dictionary<string, string> symbolNames = new Dictionary<string, string>();

        /// <summary>
        /// Fills both tables before any resolve can run. Dictionary.Add throws on a duplicate key,
        /// so each name may appear only once across the two arrays.
        /// </summary>
        static AssemblyLoader()
        {
            // Embedded assemblies that come with their debug symbols.
            var namesWithSymbols = new[]
            {
                "brandedinstallerlib",
                "brandedinstallerlib.protos",
                "costura",
                "crashreport",
                "feedback",
                "gateway",
                "google.protobuf",
                "grpc.core.api",
                "grpc.core",
                "installerphenotype",
                "installertools",
                "ipc",
                "metrics",
                "metrics.protos",
                "microsoft.windowsapicodepack",
                "microsoft.windowsapicodepack.shell",
                "microsoft.windowsapicodepack.shellextensions",
                "microsoft.xaml.behaviors",
                "observables",
                "omahainteg",
                "protobufutils",
                "shared.protos",
                "utils",
                "works",
                "wpfutils",
            };

            foreach (var name in namesWithSymbols)
            {
                // For example, "utils" maps to "costura.utils.dll.compressed" and
                // "costura.utils.pdb.compressed".
                assemblyNames.Add(name, "costura." + name + ".dll.compressed");
                symbolNames.Add(name, "costura." + name + ".pdb.compressed");
            }

            // Embedded assemblies without debug symbols.
            var namesWithoutSymbols = new[]
            {
                "grpc_csharp_ext.x64",
                "microsoft.bcl.asyncinterfaces",
                "newtonsoft.json",
                "system.buffers",
                "system.memory",
                "system.numerics.vectors",
                "system.runtime.compilerservices.unsafe",
                "system.threading.tasks.extensions",
            };

            foreach (var name in namesWithoutSymbols)
            {
                // These names get no symbolNames entry, so ReadFromEmbeddedResources loads them
                // without symbols.
                assemblyNames.Add(name, "costura." + name + ".dll.compressed");
            }
        }

        static string CultureToString(System.Globalization.CultureInfo culture)
        {
            // Maps a null culture to "", the same Name the invariant culture has, so a neutral
            // request matches a neutral loaded assembly.
            if (culture == null)
            {
                return "";
            }

            return culture.Name;
        }

        /// <summary>
        /// Scans every loaded assembly and matches on simple name and culture, ignoring case.
        /// Version and public key are not compared, so the first assembly with that name and
        /// culture is returned whatever its version.
        /// </summary>
        static Assembly ReadExistingAssembly(AssemblyName name)
        {
            var currentDomain = AppDomain.CurrentDomain;
            var assemblies = currentDomain.GetAssemblies();

            foreach (var assembly in assemblies) {
                var assemblyName = assembly.GetName();

                // If both name and culture match, return existing assembly
                if (string.Equals(assemblyName.Name, name.Name, StringComparison.InvariantCultureIgnoreCase) &&
                    string.Equals(CultureToString(assemblyName.CultureInfo), CultureToString(name.CultureInfo), StringComparison.InvariantCultureIgnoreCase)) {
                    return assembly;
                }
            }

            return null;
        }

        static void CopyTo(Stream source, Stream destination)
        {
            // Copies in 81920-byte chunks until Read reports end of stream with 0.
            var buffer = new byte[81920];

            int read;
            while ((read = source.Read(buffer, 0, buffer.Length)) != 0)
            {
                destination.Write(buffer, 0, read);
            }
        }

        static Stream LoadStream(string fullName)
        {
            var thisAssembly = Assembly.GetExecutingAssembly();

            // Every name in the tables ends in ".compressed", so table lookups always take this
            // inflating path.
            if (fullName.EndsWith(".compressed"))
            {
                using (var input = thisAssembly.GetManifestResourceStream(fullName))
                using (var deflateStream = new DeflateStream(input, CompressionMode.Decompress))
                {
                    // Not disposed here; the caller owns it. It is rewound to position 0 so the
                    // caller reads it from the start.
                    var result = new MemoryStream();

                    CopyTo(deflateStream, result);

                    result.Position = 0;
                    return result;
                }
            }

            return thisAssembly.GetManifestResourceStream(fullName);
        }

        static Stream LoadStream(Dictionary<string, string> resourceNames, string name)
        {
            string resourceName;

            // An unknown name yields null, which ReadFromEmbeddedResources treats as "not embedded
            // here".
            if (!resourceNames.TryGetValue(name, out resourceName))
            {
                return null;
            }

            return LoadStream(resourceName);
        }



        static byte[] ReadStream(Stream stream)
        {
            // The buffer is sized from stream.Length, and a single Read call fills it.
            var buffer = new byte[stream.Length];
            stream.Read(buffer, 0, buffer.Length);

            return buffer;
        }

        static Assembly ReadFromEmbeddedResources(Dictionary<string, string> assemblyNames, Dictionary<string, string> symbolNames, AssemblyName requestedAssemblyName)
        {
            // For example, a request for "Utils" with culture "de" becomes the key "de.utils". The
            // culture prefix keeps its own casing.
            var assemblyName = requestedAssemblyName.Name.ToLowerInvariant();

            if (requestedAssemblyName.CultureInfo != null && !string.IsNullOrEmpty(requestedAssemblyName.CultureInfo.Name))
            {
                assemblyName = requestedAssemblyName.CultureInfo.Name + "." + assemblyName;
            }

            byte[] assemblyData;
            using (var stream = LoadStream(assemblyNames, assemblyName))
            {
                if (stream == null)
                {
                    return null;
                }

                assemblyData = ReadStream(stream);
            }

            // Symbols are optional. Without a symbol resource, the assembly is loaded from its
            // bytes alone.
            using (var stream = LoadStream(symbolNames, assemblyName))
            {
                if (stream != null)
                {
                    var symbolData = ReadStream(stream);
                    return Assembly.Load(assemblyData, symbolData);
                }
            }
            return Assembly.Load(assemblyData);
        }

        public static Assembly ResolveAssembly(object sender, ResolveEventArgs e)
        {
            lock (nullCacheLock)
            {
                // Names that failed before are answered at once, without rescanning the domain or
                // the resources.
                if (nullCache.ContainsKey(e.Name))
                {
                    return null;
                }
            }

            var name = new AssemblyName(e.Name);

            // An already-loaded match is returned first, so the same assembly is not loaded a
            // second time from resources.
            var existing = ReadExistingAssembly(name);
            if (existing != null)
            {
                return existing;
            }

            var assembly = ReadFromEmbeddedResources(assemblyNames, symbolNames, name);

            if (assembly == null)
            {
                // The lookup itself runs outside the lock, so two threads may search for the same
                // name before either records a failure.
                lock (nullCacheLock)
                {
                    nullCache[e.Name] = true;
                }

                // Only retargetable names get one further try through Assembly.Load. The failure
                // is already cached, so a repeat request returns null before it reaches this
                // point.
                if ((name.Flags & AssemblyNameFlags.Retargetable) != 0)
                {
                    assembly = Assembly.Load(name);
                }
            }

            return assembly;
        }

        /// <summary>
        /// 0 until Attach first runs, then 1.
        /// </summary>
        static int isAttached;

        public static void Attach()
        {
            // The atomic exchange lets only the first call, even across threads, add the handler,
            // so ResolveAssembly is never subscribed twice.
            if (Interlocked.Exchange(ref isAttached, 1) == 1)
            {
                return;
            }

            var currentDomain = AppDomain.CurrentDomain;
            currentDomain.AssemblyResolve += ResolveAssembly;
        }
    }
}

class ProdBrandedInstaller_ProcessedByFody
{
    internal const string FodyVersion = "6.5.2.0";
    internal const string Costura = "5.6.0";
}
