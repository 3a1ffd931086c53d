/*
 * Explicit values 0 to 6 fix each result kind's number, so reordering members changes nothing.
 */
namespace EvneVik.WebView.Enums
{
    /// <summary>
    /// 返回值类型
    /// </summary>
    public enum JsExecuteRetType
    {
        Null = 0,
        Number = 1,
        String = 2,
        Boolean = 3,
        Array = 4,
        JsFunction = 5,
        JsonObject = 6
    }
}
