namespace Microsoft.CodeAnalysis
{
    /// <summary>
    /// Indicates that a type has been added to the project because of a reference to a type
    /// from a linked assembly.
    /// </summary>
    internal sealed class EmbeddedAttribute : System.Attribute
    {
    }
}
