namespace Google.Draroro.Shared.V1
{
    public sealed partial class InstallerExperimentFlags
    {
        public static partial class Types
        {
            /// <summary>
            /// The callers read the features without null checks (GetFlags().Thinstaller.ExperimentState,
            /// .CustomInstallLocationFeature, .UacShieldIcon), also when no flags were fetched or the
            /// fetched ones leave a feature out. Those features therefore start as their all-default
            /// messages; parsing and merging fill them in place.
            /// </summary>
            public sealed partial class Features
            {
                partial void OnConstruction()
                {
                    uacShieldIcon_ = new Types.UacShieldIcon();
                    customInstallLocationFeature_ = new Types.CustomInstallLocationFeature();
                    thinstaller_ = new Types.Thinstaller();
                }
            }
        }
    }
}
