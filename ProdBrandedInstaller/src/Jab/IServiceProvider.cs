using System;

namespace Jab
{
    /// <summary>
    /// Provides a method to resolve services of type <typeparamref name="T" />.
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
    /// <summary>
    /// Provides a method to resolve services of type <typeparamref name="T" />.
    /// </summary>
    /// <typeparam name="T" />
    [System.CodeDom.Compiler.GeneratedCode("Jab", null)]
    internal interface INamedServiceProvider<T>
    {
        /// <summary>
        /// Returns a service of type T.
        /// </summary>
        /// <returns></returns>
        T GetService(string name);
    }
}
