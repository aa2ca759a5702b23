namespace Google.Play.Games.Logging
{
    /// <summary>
    /// A destination of log lines, registered with <see cref="Logger.AddWriter"/>. Lines may come
    /// from several threads at once.
    /// </summary>
    public interface ILogWriter
    {
        void Write(string line);
    }
}
