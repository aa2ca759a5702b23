/*
 * Declares three internal attribute classes that the C# language uses for embedded types and
 * nullable annotations. EmbeddedAttribute carries no data. NullableAttribute keeps an array of
 * flag bytes, and NullableContextAttribute keeps a single flag byte.
 */
using System;
using Jab;
namespace Microsoft.CodeAnalysis
{
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::Microsoft.CodeAnalysis.Embedded]
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    internal sealed class EmbeddedAttribute : global::System.Attribute
    {
    }
}
namespace System.Runtime.CompilerServices
{
    [Microsoft.CodeAnalysis.Embedded]
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.GenericParameter | AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Event, AllowMultiple = false, Inherited = false)]
    [CompilerGenerated]
    internal sealed partial class NullableAttribute : Attribute
    {
        /// <summary>
        /// Wraps the single byte in a one-element array, so both constructors give NullableFlags
        /// the same shape.
        /// </summary>
        public NullableAttribute(byte b)
        {
            this.NullableFlags = new byte[]{b};
        }
        /// <summary>
        /// The reference to the array is stored as passed in.
        /// </summary>
        public NullableAttribute(byte[] bytes)
        {
            this.NullableFlags = bytes;
        }
    }
}
namespace System.Runtime.CompilerServices
{
    [Microsoft.CodeAnalysis.Embedded]
    [global::System.AttributeUsage(global::System.AttributeTargets.Class | global::System.AttributeTargets.Struct | global::System.AttributeTargets.Method | global::System.AttributeTargets.Interface | global::System.AttributeTargets.Delegate, AllowMultiple = false, Inherited = false)]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    internal sealed partial class NullableContextAttribute : global::System.Attribute
    {
        /// <summary>
        /// Stores the one byte that applies to the whole annotated member or type.
        /// </summary>
        public NullableContextAttribute(byte b)
        {
            this.Flag = b;
        }
    }
}
