namespace Google.Play.Games.OmahaInteg
{
    /// <summary>Which variant of the product the updater installs (<see cref="ApValue.InstallVariant"/>).</summary>
    public enum InstallVariant
    {
        Default,
        Thinstaller
    }

    /// <summary>Whether emulator conversion is asked for (<see cref="ApValue.EcsState"/>).</summary>
    public enum EmulatorConversionState
    {
        Unspecified,
        Enabled
    }
}
