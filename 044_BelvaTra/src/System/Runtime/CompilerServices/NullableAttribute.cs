/*
 * Declares an internal attribute that stores nullability flags as a byte array for classes,
 * members, parameters, return values and generic parameters.
 */
#nullable enable
namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Class |
        AttributeTargets.Property |
        AttributeTargets.Field |
        AttributeTargets.Event |
        AttributeTargets.Parameter |
        AttributeTargets.ReturnValue |
        AttributeTargets.GenericParameter,
        AllowMultiple = false,
        Inherited = false)]
    internal sealed class NullableAttribute : Attribute
    {
        public readonly byte[] NullableFlags;

        /// <summary>
        /// The one-byte form wraps its value in a one-element array.
        /// </summary>
        public NullableAttribute(byte a) => NullableFlags = new byte[] { a };
        public NullableAttribute(byte[] a) => NullableFlags = a;
    }
}
