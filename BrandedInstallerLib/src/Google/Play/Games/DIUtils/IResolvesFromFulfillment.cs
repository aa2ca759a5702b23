namespace Google.Play.Games.DIUtils
{
    /// <summary>
    /// Declared by a container scope for a service whose IResolvable&lt;TService&gt; and
    /// IRequirement&lt;TService&gt; meet in the scope's hut, even where the scope could also
    /// provide TService directly (the direct registration only reads the fulfilled value back).
    /// The Jab extensions pick the fulfilment forms for a scope seen as this interface.
    /// </summary>
    public interface IResolvesFromFulfillment<TService>
    {
    }
}
