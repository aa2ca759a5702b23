/*
 * Lists installed programs for the feedback report by running Windows PowerShell over the
 * uninstall registry entries of the machine (both its 64-bit and WOW6432Node views) and of the
 * current user. The text that CollectorProcess.RunAsync returns is written to
 * installed_software.txt in the report folder, under a numbered name if that name is taken.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Google.Draroro.Utils;

namespace Google.Play.Games.Feedback.LogFilesCollectors
{
    /// <summary>
    /// Adds the list of installed programs (name, version, publisher) from the machine's and the
    /// user's uninstall entries, which shows software that may interfere with the product.
    /// </summary>
    public class ThirdPartySoftwareInventoryCollector : ILogFilesCollector
    {
        private const string InventoryFileName = "installed_software.txt";

        private const string UninstallKey = @"Software\Microsoft\Windows\CurrentVersion\Uninstall\*";

        private const string Wow6432UninstallKey = @"Software\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall\*";

        private readonly JobObject _jobObject;

        public ThirdPartySoftwareInventoryCollector(JobObject jobObject)
        {
            _jobObject = jobObject;
        }

        public async Task CollectAsync(string reportDirectory, CancellationToken cancellationToken)
        {
            // -ErrorAction SilentlyContinue keeps a missing key from failing the query,
            // Where-Object drops entries with no DisplayName, and -Width 4096 keeps Out-String
            // from cutting long rows at the console width.
            string command =
                $"Get-ItemProperty HKLM:\\{UninstallKey}, HKLM:\\{Wow6432UninstallKey}, HKCU:\\{UninstallKey}" +
                " -ErrorAction SilentlyContinue | Where-Object DisplayName | Sort-Object DisplayName" +
                " | Format-Table -AutoSize DisplayName, DisplayVersion, Publisher | Out-String -Width 4096";
            // A full path under the System folder is given, so no search of PATH takes place.
            string powerShell = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.System), "WindowsPowerShell", "v1.0", "powershell.exe");
            string inventory = await CollectorProcess.RunAsync(
                _jobObject, powerShell, $"-NoProfile -NonInteractive -Command \"{command}\"", cancellationToken)
                .ConfigureAwait(false);
            ReportFiles.WriteText(reportDirectory, InventoryFileName, inventory);
        }
    }
}
