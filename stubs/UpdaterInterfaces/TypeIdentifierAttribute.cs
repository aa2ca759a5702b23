// Part of a compile-time stand-in for BrandedInstallerLib (the updater interfaces only), used to build
// the updater stand-in. The library declares those interfaces as embedded interop types
// ([TypeIdentifier]), which the C# compiler hides from every other assembly, so no class outside the
// library could implement them, and Mono has no type equivalence that would accept a copy. Compiled
// here beside this attribute, which shadows the interop one inside the namespace, the interfaces are
// ordinary public types; the stand-in's references to them name the assembly BrandedInstallerLib and
// bind at run time to the real library that sits beside the executable.
using System;

namespace GoogleUpdate3Lib
{
    [AttributeUsage(AttributeTargets.Interface)]
    internal sealed class TypeIdentifierAttribute : Attribute
    {
    }
}
