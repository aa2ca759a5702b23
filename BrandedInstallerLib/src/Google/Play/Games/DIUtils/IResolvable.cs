namespace Google.Play.Games.DIUtils
{
    /// <summary>
    /// A service that is built (or looked up) only when Resolve is called, not when the holder is
    /// constructed. Each Resolve follows the container's lifetime rules for the service.
    /// </summary>
    public interface IResolvable<TService>
    {
        TService Resolve();
    }
}
