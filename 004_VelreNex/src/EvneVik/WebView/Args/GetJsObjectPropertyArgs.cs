/*
 * Carries a query for one member of a named script object together with its answer, the member's
 * type and value. Fields go through a typed writer and reader that both start at tag 0 and step
 * through values in call order, so WriteTo and ReadFrom must call Next in the same sequence.
 */
using Zenterix.IPC.WebView.Jce;
using EvneVik.WebView.Rpc;
using Zenterix.IPC.WebView.Js;
using Wup.Jce;

namespace EvneVik.WebView.Args
{
    public class GetJsObjectPropertyArgs : EventMessageArgs
    {
        public string ObjectName { get; set; }

        public string PropertyName { get; set; }

        /// <summary>
        /// Created up front so ReadFrom can fill its members directly.
        /// </summary>
        public JsObjectPropertyInfo PropertyInfo { get; set; } = new JsObjectPropertyInfo();

        public override void WriteTo(JceOutputStream outputStream)
        {
            JceTypedWriter writer = new JceTypedWriter(outputStream, 0);
            writer.Next(ObjectName);
            writer.Next(PropertyName);
            // The enum travels as an int and is cast back on read.
            writer.Next((int) PropertyInfo.PropertyType);
            writer.Next(PropertyInfo.PropertyValue);
        }

        public override void ReadFrom(JceInputStream inputStream)
        {
            JceTypedReader reader = new JceTypedReader(inputStream, 0);
            ObjectName = (string)reader.Next();
            PropertyName = (string)reader.Next();
            PropertyInfo.PropertyType = (JsObjectPropertyType) reader.Next();
            PropertyInfo.PropertyValue = reader.Next();
        }
    }
}
