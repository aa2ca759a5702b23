namespace Google.Play.Games.BrandedInstaller.Lib.Folder
{
    /// <summary>
    /// Install into the returned path, which may differ from the input.
    /// </summary>
    public interface IInstallFolderFixer
    {
        /// <summary>
        /// Attempts to workaround Windows 7 path length limit (MAX_PATH) by possibly creating a shorter path using
        ///  subst. This also attempts to reduce the path length a little by stripping any path elements that
        ///  would be the same as Google\Play Games or Google\Play Games Beta.
        /// </summary>
        string FixInstallFolder(string installFolder);
    }
}
