namespace Google.Play.Games.DIUtils
{
    /// <summary>
    /// A service that the container cannot build and that its holder supplies at run time; once
    /// fulfilled, the matching IResolvable&lt;TService&gt; of the same scope resolves to it.
    /// </summary>
    public interface IRequirement<TService>
    {
        void Fulfill(TService service);
    }
}
