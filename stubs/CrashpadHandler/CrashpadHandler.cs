// Stand-in for crashpad_handler.exe, the crash handler program of the installer's payload. On Windows,
// CrashReporting.dll starts it from the workspace with a --database=<folder> argument, it keeps the crash
// reports in that folder, and CrashMonitor kills it when the installer tears down. The CrashReporting.dll
// stand-in of stubs/native writes its reports itself and does not start it: this program is in the
// payload so that the payload holds the five files the installer expects. Run by hand, it creates its
// database folder as the handler does, then waits until it is killed.
using System;
using System.IO;
using System.Linq;
using System.Threading;

internal static class CrashpadHandler
{
    private const string DatabaseOption = "--database=";

    private static int Main(string[] args)
    {
        string database = args.FirstOrDefault(a => a.StartsWith(DatabaseOption))?.Substring(DatabaseOption.Length);
        if (string.IsNullOrEmpty(database))
        {
            Console.Error.WriteLine("Missing " + DatabaseOption + "<folder>");
            return 1;
        }

        Directory.CreateDirectory(database);
        Thread.Sleep(Timeout.Infinite);
        return 0;
    }
}
