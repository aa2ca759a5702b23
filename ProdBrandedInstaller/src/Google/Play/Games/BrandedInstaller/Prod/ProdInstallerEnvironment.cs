/*
 * Supplies the fixed production settings that the installer reads through IInstallerEnvironment: a
 * registry key path, folder names, a URL scheme, release channels and a default installer tag.
 * Both folder paths are built once per instance by joining the same relative app path onto a
 * system folder.
 */
using System;
using System.IO;
using Google.Draroro.Shared.V1;
using Google.Play.Games.BrandedInstaller.Lib;
using Google.Draroro.Metrics;

namespace Google.Play.Games.BrandedInstaller.Prod
{
  public class ProdInstallerEnvironment : IInstallerEnvironment
  {
    private const string ProductName = "Play Games";
    private const string GoogleAppPath = "Google\\Play Games";
    private const string DefaultOmahaAppId = "{00000000-0000-0000-0000-000000000000}";
    private const string DefaultReleaseChannel = "beta";
    private const int DefaultLogSource = 1518;

    public string ProgramRegistryKeyPath => "Software\\" + GoogleAppPath;

    public string ProductNameForPaths => ProductName;

    public string UrlScheme => "googleplaygames";

    public ReleaseChannel InstallerReleaseChannel => ReleaseChannel.Prod;

    /// <summary>
    /// The installer itself is on Prod, but products default to Beta, which matches the "beta"
    /// string placed in DefaultTag.
    /// </summary>
    public ReleaseChannel DefaultProductReleaseChannel => ReleaseChannel.Beta;

    public bool IsDev => false;

    /// <summary>
    /// The path is resolved when the instance is built, under the per-user local application data
    /// folder, and is not refreshed afterwards.
    /// </summary>
    public string LogDirectory { get; } = Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), GoogleAppPath);

    public string DefaultInstallFolder { get; } = Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), GoogleAppPath);

    /// <summary>
    /// The same tag object is returned on every read, and its properties are settable, so a change
    /// made by one caller is seen by all later readers.
    /// </summary>
    public BattlestarBrandedInstallerTag DefaultTag { get; } = new BattlestarBrandedInstallerTag
    {
      OmahaAppId = DefaultOmahaAppId,
      ReleaseChannel = DefaultReleaseChannel,
      LoggingData = new BattlestarBrandedInstallerTag.Types.LoggingData
      {
        LogSource = DefaultLogSource
      }
    };
  }
}
