using System.Runtime.CompilerServices;

// The tests build the container as Program.Main does.
[assembly: InternalsVisibleTo("BrandedInstaller.Tests")]
