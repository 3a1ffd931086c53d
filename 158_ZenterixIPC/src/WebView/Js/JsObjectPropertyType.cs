/*
 * Member kinds are sent as ints, Undefined 0 through Function 3, so reordering them changes the
 * wire values.
 */
namespace Zenterix.IPC.WebView.Js
{
    public enum JsObjectPropertyType
    {
        Undefined,
        Field,
        Property,
        Function
    }
}
