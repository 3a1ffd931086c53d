/*
 * Carries an object name, a member name and a kind-and-value pair for that member. Instead of
 * numbered tags, it writes four values in a fixed order through the typed writer, so ReadFrom must
 * call Next in exactly the same order.
 */
using Zenterix.IPC.WebView.Js;
using Zenterix.IPC.WebView.Jce;
using BelvaTra.Log;
using Wup.Jce;

namespace Zenterix.IPC.WebView.Args
{
    public class GetJsObjectPropertyArgs : EventMessageArgs
    {
        public string ObjectName { get; set; }
        public string PropertyName { get; set; }
        /// <summary>
        /// Created up front so ReadFrom can fill it in place; the kind is sent as its int value and
        /// cast back to the enum on read.
        /// </summary>
        public JsObjectPropertyInfo PropertyInfo { get; set; } = new JsObjectPropertyInfo();

        public override void WriteTo(JceOutputStream outputStream)
        {
            var writer = new JceTypedWriter(outputStream);
            writer.Next(ObjectName);
            writer.Next(PropertyName);
            writer.Next((int)PropertyInfo.PropertyType);
            writer.Next(PropertyInfo.PropertyValue);
        }
        public override void ReadFrom(JceInputStream inputStream)
        {
            var reader = new JceTypedReader(inputStream);
            ObjectName = (string)reader.Next();
            PropertyName = (string)reader.Next();
            PropertyInfo.PropertyType = (JsObjectPropertyType)reader.Next();
            PropertyInfo.PropertyValue = reader.Next();
        }
    }
}
