namespace System.Diagnostics.CodeAnalysis
{
    /// <summary>
    /// Nullability annotation for net48, whose framework lacks it: the parameter is not null when
    /// the method returns <see cref="ReturnValue"/>.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter, Inherited = false)]
    internal sealed class NotNullWhenAttribute : Attribute
    {
        public NotNullWhenAttribute(bool returnValue)
        {
            ReturnValue = returnValue;
        }

        public bool ReturnValue { get; }
    }
}
