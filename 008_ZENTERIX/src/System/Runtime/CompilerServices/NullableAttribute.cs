using System;

namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// Indicates the nullability of reference types in a type definition.
    /// </summary>
    [AttributeUsage(
        AttributeTargets.Class |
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
        /// <summary>
        /// Flags specifying metadata related to nullable reference types.
        /// </summary>
        public readonly byte[] NullableFlags;

        /// <summary>
        /// Initializes the attribute with a nullability flag.
        /// </summary>
        /// <param name="flag">
        /// 0: Nullability of type is oblivious
        /// 1: Type is not null
        /// 2: Type is nullable
        /// </param>
        public NullableAttribute(byte flag)
        {
            // A single flag is stored as a one-element array so both constructors expose the same
            // field shape.
            NullableFlags = new byte[] { flag };
        }

        /// <summary>
        /// Initializes the attribute with an array of nullability flags.
        /// </summary>
        /// <param name="flags">
        /// 0: Nullability of type is oblivious
        /// 1: Type is not null
        /// 2: Type is nullable
        /// </param>
        public NullableAttribute(byte[] flags)
        {
            // The array is kept as passed; each byte follows the 0, 1, 2 meaning listed above.
            NullableFlags = flags;
        }
    }
}
