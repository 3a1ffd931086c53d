/*
 * Declares an empty internal sealed attribute in the Microsoft.CodeAnalysis namespace, usable only
 * as a marker.
 */
#nullable enable
namespace Microsoft.CodeAnalysis
{
    internal sealed class EmbeddedAttribute : global::System.Attribute
    {
    }
}
