using System;

namespace ZENTERIX
{
    /// <summary>
    /// Marks a generated struct with the checksum of the definition it was generated from, so a
    /// struct can be told apart from one generated from another version of that definition.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, Inherited = false)]
    public sealed class TafStructVersionChecker : Attribute
    {
        public TafStructVersionChecker(uint version)
        {
            Version = version;
        }

        public uint Version { get; private set; }
    }
}
