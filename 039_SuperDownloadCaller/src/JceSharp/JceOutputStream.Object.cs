using System;
using System.Collections;
using System.Collections.Generic;
using JceSharp.Exceptions;

namespace JceSharp
{
    public partial class JceOutputStream
    {
        /// <summary>
        /// Picks the typed overload from the runtime type, so list elements, map entries and values
        /// passed as object come out as if written directly. Null writes nothing, like the typed
        /// overloads.
        /// </summary>
        public void Write<T>(T? t, int tag)
        {
            switch (t) {
                case null:
                    return;
                case bool v: Write(v, tag); return;
                case sbyte v: Write(v, tag); return;
                case byte v: Write(v, tag); return;
                case short v: Write(v, tag); return;
                case ushort v: Write(v, tag); return;
                case int v: Write(v, tag); return;
                case uint v: Write(v, tag); return;
                case long v: Write(v, tag); return;
                case float v: Write(v, tag); return;
                case double v: Write(v, tag); return;
                case string v: Write(v, tag); return;
                case byte[] v: Write(v, tag); return;
                case List<byte> v: Write(v, tag); return;
                case JceStruct v: WriteJceFast(v, tag); return;
                case Enum v: Write(Convert.ToInt64(v), tag); return;
                case IDictionary v: WriteIDictionary(v, tag); return;
                case IList v: WriteIList(v, tag); return;
                default:
                    throw new JceEncodeException("write object error: unsupported type " + t.GetType());
            }
        }
    }
}
