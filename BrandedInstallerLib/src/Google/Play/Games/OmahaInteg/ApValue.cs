/*
 * Parses and rebuilds the ap string kept in an Omaha ClientState key, which is laid out as a tag
 * section, an optional middle section and install parameters, separated by commas. FromRawAp
 * splits the string at its first and last comma. It then strips known flag prefixes from the front
 * of the tag section in a fixed order and keeps what is left as Cohort. ToRawAp writes the flags
 * back as prefixes, then Cohort, then the comma sections. A parsed value that is not changed
 * therefore comes back identical, except that a legacy auto update prefix is written in its
 * current form.
 */
using System;
using System.Text;

namespace Google.Play.Games.OmahaInteg
{
    /// <summary>Wrapper around the supplemental payload (ap) string stored in Omaha keys.</summary>
    /// <remarks>
    /// Since `ap` is a custom string supported by the Google Update Service, there is no documented format.
    /// </remarks>
    public sealed class ApValue
    {
        /// <remarks>DEPRECATED: Redirects to AutoUpdateDisabledPrefix</remarks>
        private const string LegacyAutoUpdateDisabledPrefix = "noupdate-";

        /// <summary>
        /// Each prefix marks one flag at the start of the tag section, and ToRawAp writes them in
        /// the same order FromRawAp tries them.
        /// </summary>
        private const string AutoUpdateDisabledPrefix = "aud-";
        private const string OemPreinstallPrefix = "oem-";
        private const string ThinstallerPrefix = "thin-";
        private const string EmulatorConversionPrefix = "ecs-";
        private const char SectionDelimiter = ',';

        private ApValue()
        {
        }

        /// <summary>
        /// False when either the current or the legacy disabled prefix was parsed; for false,
        /// ToRawAp writes only the current prefix.
        /// </summary>
        public bool IsAutoUpdateEnabled { get; set; }

        public bool IsOemPreinstall { get; set; }

        /// <summary>
        /// Whatever is left of the tag section after recognized prefixes are removed, which may
        /// still hold prefixes that appeared out of order.
        /// </summary>
        public string Cohort { get; set; }

        /// <summary>Install parameters, the text after the last delimiter.</summary>
        public string InstallParams { get; set; }

        /// <summary>The optional additional payload</summary>
        public string AdditionalInstallData { get; set; }

        /// <summary>
        /// Set by parsing only; ToRawAp ignores it, so the legacy prefix is never written back.
        /// </summary>
        public bool IsAutoUpdateDisabledLegacy { get; set; }

        public InstallVariant InstallVariant { get; set; }

        public EmulatorConversionState EcsState { get; set; }
        

        /// <param name="rawAp">The raw string from ClientState registry key.</param>
        /// <returns>ApValue after parsing the raw string.</returns>
        public static ApValue FromRawAp(string rawAp)
        {
            var instance = new ApValue();
            // rawAp must not be null, since IndexOf is called on it directly; with no comma,
            // InstallParams and AdditionalInstallData stay null.
            int firstComma = rawAp.IndexOf(SectionDelimiter);
            string tags;
            if (firstComma == -1)
            {
                tags = rawAp;
            }
            else
            {
                // Example: "aud-stable,a,b,c" has its first comma at 10 and its last at 14, giving
                // tags "aud-stable", InstallParams "c" and AdditionalInstallData "a,b"; commas
                // inside the middle section stay in it.
                tags = rawAp.Substring(0, firstComma);
                int lastComma = rawAp.LastIndexOf(SectionDelimiter);
                instance.InstallParams = rawAp.Substring(lastComma + 1);
                // A single comma leaves no middle section, so the value is null rather than empty,
                // while two adjacent commas give an empty string.
                instance.AdditionalInstallData =
                    firstComma == lastComma
                        ? null
                        : rawAp.Substring(firstComma + 1, lastComma - firstComma - 1);
            }

            // Order matters because each call trims the already trimmed tags:
            // "aud-oem-thin-ecs-beta" decodes fully to Cohort "beta", but "oem-aud-beta" keeps
            // "aud-beta" as the cohort with auto update enabled.
            bool isAutoUpdateDisabled = TryTrimPrefix(ref tags, AutoUpdateDisabledPrefix);
            bool isAutoUpdateDisabledLegacy = TryTrimPrefix(ref tags, LegacyAutoUpdateDisabledPrefix);
            bool isOemPreinstall = TryTrimPrefix(ref tags, OemPreinstallPrefix);
            instance.InstallVariant = TryTrimPrefix(ref tags, ThinstallerPrefix) ? InstallVariant.Thinstaller : InstallVariant.Default;
            instance.EcsState = TryTrimPrefix(ref tags, EmulatorConversionPrefix) ? EmulatorConversionState.Enabled : EmulatorConversionState.Unspecified;

            instance.IsAutoUpdateEnabled = !(isAutoUpdateDisabled || isAutoUpdateDisabledLegacy);
            instance.IsAutoUpdateDisabledLegacy = isAutoUpdateDisabledLegacy;
            instance.IsOemPreinstall = isOemPreinstall;
            instance.Cohort = tags;
            return instance;
        }

        /// <summary>
        /// Removes prefix from the front of cohortSection in place and reports whether it did so;
        /// the string is untouched when the prefix is absent.
        /// </summary>
        private static bool TryTrimPrefix(ref string cohortSection, string prefix)
        {
            if (!cohortSection.StartsWith(prefix))
            {
                return false;
            }

            cohortSection = cohortSection.Substring(prefix.Length);
            return true;
        }

        /// <returns>ap string for writing to key.</returns>
        public string ToRawAp()
        {
            // Prefixes are written in the order FromRawAp reads them, so the result parses back to
            // the same flags.
            var rawApBuilder = new StringBuilder();
            if (!IsAutoUpdateEnabled)
            {
                rawApBuilder.Append(AutoUpdateDisabledPrefix);
            }

            if (IsOemPreinstall)
            {
                rawApBuilder.Append(OemPreinstallPrefix);
            }

            if (InstallVariant == InstallVariant.Thinstaller)
            {
                rawApBuilder.Append(ThinstallerPrefix);
            }

            if (EcsState == EmulatorConversionState.Enabled)
            {
                rawApBuilder.Append(EmulatorConversionPrefix);
            }

            // A null Cohort appends nothing.
            rawApBuilder.Append(Cohort);
            // AdditionalInstallData is written only when InstallParams is non-null, so clearing
            // InstallParams also drops the middle section: "stable,a,b,c" becomes "stable".
            if (InstallParams != null)
            {
                if (AdditionalInstallData != null)
                {
                    rawApBuilder.Append(SectionDelimiter);
                    rawApBuilder.Append(AdditionalInstallData);
                }

                rawApBuilder.Append(SectionDelimiter);
                rawApBuilder.Append(InstallParams);
            }

            return rawApBuilder.ToString();
        }
    }
}
