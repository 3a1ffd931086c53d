/*
 * Describes one member of a JS object as a kind plus a value. The factories set the kind: a
 * function is carried by its name, and a field or property by its value.
 */
namespace Zenterix.IPC.WebView.Js
{
    public class JsObjectPropertyInfo
    {
        public JsObjectPropertyType PropertyType { get; set; }
        public object PropertyValue { get; set; }

        public static JsObjectPropertyInfo OfFunction(string functionName)
        {
            return new JsObjectPropertyInfo()
            {
                PropertyType = JsObjectPropertyType.Function,
                PropertyValue = functionName
            };
        }

        public static JsObjectPropertyInfo OfProperty(object propertyValue)
        {
            return new JsObjectPropertyInfo()
            {
                PropertyType = JsObjectPropertyType.Property,
                PropertyValue = propertyValue
            };
        }

        public static JsObjectPropertyInfo OfField(object propertyValue)
        {
            return new JsObjectPropertyInfo()
            {
                PropertyType = JsObjectPropertyType.Field,
                PropertyValue = propertyValue
            };
        }

        /// <summary>
        /// One instance shared by every reference; its properties are settable, so a change made
        /// through any reference is seen by all of them.
        /// </summary>
        public static JsObjectPropertyInfo UndefinedProperty = new JsObjectPropertyInfo()
        {
            PropertyType = JsObjectPropertyType.Undefined,
            PropertyValue = null
        };
    }
}
