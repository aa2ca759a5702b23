/*
 * Opens URLs with the system shell's default handler, either directly or as a hyperlink navigation
 * handler that marks the event handled and then launches the link. Launch failures are logged with
 * the URL rather than thrown.
 */
using System;
using System.Diagnostics;
using System.Windows.Navigation;

using Google.Draroro.Utils.Timing;
using Google.Play.Games.Logging;

namespace Google.Play.Games.BrandedInstaller.Lib.Launcher;

// Helper to launch URLs.
public class UrlLauncher : IUrlLauncher
{
  private static readonly Logger _log = Logger.ForEnclosingType();

  public void HyperlinkRequestNavigate(
    object sender,
    RequestNavigateEventArgs e)
  {
    e.Handled = true;
    LaunchUrl(e.Uri.ToString());
  }

  public void LaunchUrl(string url)
  {
    try
    {
      // UseShellExecute is set so the shell resolves the URL to a handler rather than treating it
      // as an executable path.
      Process.Start(new ProcessStartInfo
      {
        FileName = url,
        UseShellExecute = true
      });
    }
    catch (Exception e)
    {
      _log.Error($"Error in hyperlink navigation [{e}]; Url={url}");
    }
  }
}
