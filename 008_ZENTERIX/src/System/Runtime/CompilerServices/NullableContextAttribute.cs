using System;

#nullable enable

namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// Specifies the default nullable context used in all unannotated
    /// source code enclosed in the C# attribute's scope.
    /// </summary>
    [AttributeUsage(
        AttributeTargets.Class |
        AttributeTargets.Struct |
        AttributeTargets.Method |
        AttributeTargets.Interface |
        AttributeTargets.Delegate,
        AllowMultiple = false,
        Inherited = false)]
    internal sealed class NullableContextAttribute : Attribute
    {
        /// <summary>
        /// 0: Null-oblivious context
        /// 1: Non-null context
        /// 2: Nullable context
        /// </summary>
        public readonly byte Flag;

        /// <summary>
        /// Initializes the attribute with a specified nullable context.
        /// </summary>
        /// <param name="flag">
        /// 0: Null-oblivious context
        /// 1: Non-null context
        /// 2: Nullable context
        /// </param>
        public NullableContextAttribute(byte flag)
        {
            // The flag applies to every unannotated reference type inside the marked scope; values
            // follow the 0, 1, 2 list above.
            Flag = flag;
        }
    }
}
