/*
 * Writes a sequence of loosely typed values into a Jce stream, each as a JsExecuteRetType code
 * followed by its payload at the next tag. The tag counter starts at the constructor's index and
 * advances with every write, so a reader must consume tags in exactly this order. GetBytes returns
 * everything written so far.
 */
using Zenterix.IPC.WebView.Enums;
using Zenterix.IPC.WebView.Js;
using Zenterix.IPC.WebView.Util;
using Newtonsoft.Json;
using Wup.Jce;

namespace Zenterix.IPC.WebView.Jce
{
    public class JceTypedWriter
    {
        public JceTypedWriter(JceOutputStream outputStream, int index = 0)
        {
            _mOutputStream = outputStream;
            _mIndex = index;
        }

        public void Next(object obj)
        {
            // Only int counts as Number; long, double and any other type, including nested arrays,
            // fall to the JSON case.
            switch (obj)
            {
                case null:
                    // Null takes a single tag with no payload, unlike every other case.
                    _mOutputStream.Write((int) JsExecuteRetType.Null, _mIndex++);
                    return;

                case int n:
                    _mOutputStream.Write((int) JsExecuteRetType.Number, _mIndex++);
                    _mOutputStream.Write(n, _mIndex++);
                    break;

                case string s:
                    _mOutputStream.Write((int) JsExecuteRetType.String, _mIndex++);
                    _mOutputStream.Write(s, _mIndex++, false);
                    break;

                case bool b:
                    _mOutputStream.Write((int) JsExecuteRetType.Boolean, _mIndex++);
                    _mOutputStream.Write(b, _mIndex++);
                    break;

                case JsFunction jsFunction:
                    _mOutputStream.Write((int) JsExecuteRetType.JsFunction, _mIndex++);
                    _mOutputStream.Write(jsFunction.InternalFunctionId, _mIndex++);
                    break;

                default:
                    _mOutputStream.Write((int) JsExecuteRetType.JsonObject, _mIndex++);
                    _mOutputStream.Write(JsonConvert.SerializeObject(obj, Formatting.None, WebViewJson.Settings), _mIndex++, false);
                    break;
            }
        }

        public void WriteAll(object[] objects)
        {
            // Example from index 0 with {5, "a"}: tag 0 Array (4), tag 1 count 2, tags 2 and 3
            // Number and 5, tags 4 and 5 String and "a".
            _mOutputStream.Write((int) JsExecuteRetType.Array, _mIndex++);

            if (objects != null)
            {
                _mOutputStream.Write(objects.Length, _mIndex++);
                foreach (var o in objects)
                {
                    Next(o);
                }
            }
            else
            {
                // A null array is written exactly like an empty one.
                _mOutputStream.Write(0, _mIndex++);
            }
        }

        public byte[] GetBytes()
        {
            return _mOutputStream.toByteArray();
        }

        private int _mIndex;
        private readonly JceOutputStream _mOutputStream;
    }
}
