/*
 * Reads and rewrites the ap value of an Omaha ClientState registry key through ApValue, reporting
 * the outcome as an ApResult instead of throwing. Each update method first calls ReadAp and
 * returns its failure unchanged. It then skips the write when nothing would change, and otherwise
 * edits the parsed ApValue and stores ToRawAp under the same value name.
 */
using Microsoft.Win32;

namespace Google.Play.Games.OmahaInteg
{
    /// <summary>Helper methods for interacting with Omaha `ap` registry value.</summary>
    public static class ApValueUtils
    {
        private const string ApValueKeyName = "ap";

        /// <summary>
        /// Success is also returned when an update finds nothing to change and writes nothing.
        /// </summary>
        public enum ApResult
        {
            Success,
            InvalidRegistryAp,
            FailedReading,
            FailedWriting
        }

        /// <summary>
        /// A missing value or one stored as a non-string type gives InvalidRegistryAp, and an
        /// exception from the read gives FailedReading; apValue is null in both cases.
        /// </summary>
        public static ApResult ReadAp(RegistryKey omahaClientStateKey, out ApValue apValue)
        {
            apValue = null;
            string rawAp;
            try
            {
                if (!(omahaClientStateKey.GetValue(ApValueKeyName) is string readRawAp))
                {
                    return ApResult.InvalidRegistryAp;
                }

                rawAp = readRawAp;
            }
            catch
            {
                return ApResult.FailedReading;
            }

            // Parsing runs outside the try, so it is never reported as FailedReading.
            apValue = ApValue.FromRawAp(rawAp);
            return ApResult.Success;
        }

        public static ApResult SetAutoUpdateEnabled(
            RegistryKey omahaClientStateKey,
            bool isAutoUpdateEnabled)
        {
            ApResult getApResult = ReadAp(omahaClientStateKey, out ApValue apValue);
            if (getApResult != ApResult.Success)
            {
                return getApResult;
            }

            // Skipping the write keeps the stored string untouched, including a legacy noupdate-
            // prefix when disabling a value that is already disabled.
            if (isAutoUpdateEnabled == apValue.IsAutoUpdateEnabled)
            {
                return ApResult.Success;
            }

            try
            {
                apValue.IsAutoUpdateEnabled = isAutoUpdateEnabled;
                omahaClientStateKey.SetValue(ApValueKeyName, apValue.ToRawAp());
                return ApResult.Success;
            }
            catch
            {
                return ApResult.FailedWriting;
            }
        }

        /// <summary>
        /// Updates the `ap` registry key by
        /// 1) clearing install parameters, and
        /// 2) clearing the oem preinstall indicator 'oem-'
        /// </summary>
        /// <param name="omahaClientStateKey">The ClientState key to check.</param>
        /// <returns>The result of reading and writing the `ap` value.</returns>
        public static ApResult RemoveInstallParamsAndClearOemPreinstall(
            bool removeInstallParams, RegistryKey omahaClientStateKey)
        {
            ApResult getApResult = ReadAp(omahaClientStateKey, out ApValue apValue);
            if (getApResult != ApResult.Success)
            {
                return getApResult;
            }

            // The write is skipped when there are no install params to remove, with null and empty
            // both counting as none, and the oem- flag is already clear.
            if (
                (!removeInstallParams || string.IsNullOrEmpty(apValue.InstallParams)) &&
                !apValue.IsOemPreinstall)
            {
                return ApResult.Success;
            }

            try
            {
                if (removeInstallParams)
                {
                    // Clearing InstallParams also removes the middle section on write, so
                    // "oem-stable,extra,p" becomes "stable", or "stable,extra,p" when
                    // removeInstallParams is false.
                    apValue.InstallParams = null;
                }
                
                apValue.IsOemPreinstall = false;
                omahaClientStateKey.SetValue(ApValueKeyName, apValue.ToRawAp());
                return ApResult.Success;
            }
            catch
            {
                return ApResult.FailedWriting;
            }
        }
    }
}
