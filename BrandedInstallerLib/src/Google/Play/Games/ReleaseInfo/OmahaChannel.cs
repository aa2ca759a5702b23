/*
 * Release channels for Omaha. None is listed first, so it is the default value (zero) for a field
 * left unset.
 */
namespace Google.Play.Games.ReleaseInfo
{
    public enum OmahaChannel
    {
        None,
        Prod,
        Beta,
        Dogfood,
        DogfoodCanary,
        InternalDaily,
        InternalWeekly,
        InternalCandidate,
        InternalProdMirror,
        InternalExperimental,
        TestingProd,
        TestingInternal,
        TestingDev,
        TestingProdDaily,
        TestingInternalDaily,
        TestingDevDaily,
        EarlyAccess,
        Teamfood
    }
}
