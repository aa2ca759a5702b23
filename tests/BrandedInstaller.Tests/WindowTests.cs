/*
 * Loads the window's texts through Resources and, by reflection, the internal ErrorMessages class.
 * It checks two texts after their tokens are replaced, and that every string property of both
 * classes returns a non-empty value.
 */
using System;
using System.Linq;
using System.Reflection;
using Google.Play.Games.BrandedInstaller.Lib.Properties;
using Xunit;

namespace BrandedInstaller.Tests
{
    /// <summary>
    /// The window's texts: the embedded .resx behind Resources and ErrorMessages, and the named
    /// tokens the code replaces in them. ErrorMessages is internal, so it is reached by reflection.
    /// </summary>
    public class WindowTests
    {
        /// <summary>
        /// throwOnError makes a renamed class fail here, at type load, instead of later as a null.
        /// </summary>
        private static readonly Type ErrorMessages = typeof(Resources).Assembly.GetType(
            "Google.Play.Games.BrandedInstaller.Lib.Properties.ErrorMessages.ErrorMessages", throwOnError: true);

        /// <summary>
        /// The properties are static and non-public; a wrong name makes GetProperty return null, so
        /// the GetValue call then throws.
        /// </summary>
        private static string ErrorMessage(string name) =>
            (string)ErrorMessages.GetProperty(name, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);

        [Fact]
        public void ResourcesAndErrorMessagesLoadWithTheirTokensReplaced()
        {
            string status = Resources.InstallationStage_Installing_Format.Replace("{PERCENT}", "42.0");
            string code = ErrorMessage("DisplayErrorCodeText").Replace("{ERROR_CODE}", "NU8007000E");

            // The expected text shows where the resource places the token: just before the percent
            // sign.
            Assert.Equal("Installing 42.0%", status);
            Assert.Equal("Error Code: NU8007000E", code);
        }

        [Fact]
        public void EveryKeyOfTheDesignersIsEmbedded()
        {
            // Scans every string property of both designer classes; a null or empty value means
            // that key failed to load.
            var missing = new[] { typeof(Resources), ErrorMessages }
                .SelectMany(designer => designer.GetProperties(
                    BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                .Where(p => p.PropertyType == typeof(string))
                .Where(p => string.IsNullOrEmpty((string)p.GetValue(null)))
                .Select(p => p.DeclaringType.Name + "." + p.Name)
                .ToList();

            Assert.Empty(missing);
        }
    }
}
