// Stand-in for UpdaterSetup.exe, the updater's own setup program that the elevated installer runs from its
// workspace. It checks that it was asked for a silent, machine-wide, runtime-only install and answers
// with 0, or with 87 (invalid parameter) for any other arguments.
using System;
using System.Linq;

internal static class UpdaterSetup
{
    private static int Main(string[] args)
    {
        string[] expected = { "/install", "runtime=true&needsadmin=true", "/silent" };
        if (args.SequenceEqual(expected))
        {
            Console.WriteLine("Updater runtime installed");
            return 0;
        }

        Console.Error.WriteLine("Unexpected arguments: " + string.Join(" ", args));
        return 87;
    }
}
