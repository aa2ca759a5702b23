using System.Globalization;
using System.Threading;
using Google.Play.Games.Logging;

namespace Google.Draroro.Utils.Localization
{
    public static class Culture
    {
        private static readonly Logger _log = Logger.ForEnclosingType();

        /// <summary>
        /// Makes <paramref name="customLocale"/> (a name such as "fr", "pt-BR" or "pt_BR") the UI
        /// culture of the calling thread and of threads started later, and returns it. An empty or
        /// unknown name keeps the current UI culture, which is then returned.
        /// </summary>
        public static CultureInfo InitializeUiCulture(string customLocale)
        {
            var culture = CultureInfo.CurrentUICulture;
            if (!string.IsNullOrEmpty(customLocale))
            {
                try
                {
                    culture = CultureInfo.GetCultureInfo(customLocale.Replace('_', '-'));
                }
                catch (CultureNotFoundException)
                {
                    _log.Warn($"Unknown locale {customLocale}; keeping {culture.Name}");
                }
            }

            Thread.CurrentThread.CurrentUICulture = culture;
            CultureInfo.DefaultThreadCurrentUICulture = culture;
            return culture;
        }
    }
}
