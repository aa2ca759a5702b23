/*
 * Relation kind for an installer: None or Sxsu.
 */
namespace Google.Play.Games.ReleaseInfo
{
    public enum InstallerRelation
    {
        None,
        Sxsu
    }
}
