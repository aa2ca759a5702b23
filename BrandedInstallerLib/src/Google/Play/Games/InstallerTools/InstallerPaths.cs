using System;

namespace Google.Play.Games.InstallerTools
{
    public static class InstallerPaths
    {
        /// <summary>
        /// The folder under which per-user data of the installed product goes: the user's local
        /// application data folder (%LOCALAPPDATA%, not roaming).
        /// </summary>
        public static string GetBasePerUserDirectory() =>
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
    }
}
