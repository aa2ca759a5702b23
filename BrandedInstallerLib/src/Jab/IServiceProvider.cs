namespace Jab
{
    /// <summary>
    /// Provides a method to resolve services of type <typeparamref name="T" />. The library's own
    /// copy: the containers that implement it live in the executable, which has its own.
    /// </summary>
    /// <typeparam name="T" />
    [System.CodeDom.Compiler.GeneratedCode("Jab", null)]
    internal interface IServiceProvider<T>
    {
        /// <summary>
        /// Returns a service of type T.
        /// </summary>
        /// <returns></returns>
        T GetService();
    }
}
