/*
 * Wraps one value of type T as a Jce struct at tag 0, so a single value can travel where a
 * JceStruct is expected.
 */
using System;
using Zenterix.IPC.Log;
using Zenterix.IPC.WebView.Util;
using Newtonsoft.Json;
using Wup.Jce;

namespace Zenterix.IPC.WebView.Jce
{
    public class SimpleJceObject<T> : JceStruct
    {
        public T Object { get; set; }

        public override void WriteTo(JceOutputStream outputStream)
        {
            // 这里采用接口里唯一提供的写入方式, index从0开始
            outputStream.Write(Object, 0);
        }

        public override void ReadFrom(JceInputStream inputStream)
        {
            try
            {
                // 这里采用接口里唯一提供的读取方式, index从0开始
                Object = (T) inputStream.Read(Object, 0, false);
            }
            catch (Exception e)
            {
                // A failed read or cast is logged and leaves Object unchanged.
                Logging.Impl.Exception($"Read Simple Jce From Stream Failed! exception=>{e}");
            }
        }

        public static SimpleJceObject<T> New(T obj)
        {
            return new SimpleJceObject<T> {Object = obj};
        }
    }
}
