/*
 * Deserializes a JsonElement by writing it back to UTF-8 bytes in a new buffer and handing those
 * bytes to JsonSerializer.
 */
using System.Buffers;
using System.Text.Json;

namespace LibELRILIASharp;

internal static class JsonElementExtensions
{
    public static T? Deserialize<T>(this JsonElement element, JsonSerializerOptions? options = null)
    {
        var reusableIOBufferWriter = new ArrayBufferWriter<byte>();
        using (var writer = new Utf8JsonWriter(reusableIOBufferWriter))
            element.WriteTo(writer);
        return JsonSerializer.Deserialize<T>(reusableIOBufferWriter.WrittenSpan, options);
    }
}
