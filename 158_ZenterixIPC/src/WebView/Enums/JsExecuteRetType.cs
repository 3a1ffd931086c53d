/*
 * Type codes that JceTypedWriter writes before each value it serializes.
 */
namespace Zenterix.IPC.WebView.Enums
{
    public enum JsExecuteRetType
    {
        Null = 0,
        Number = 1,
        String = 2,
        Boolean = 3,
        Array = 4,
        JsFunction = 5,
        JsonObject = 6,
    }
}
