/*
 * Generic wrapper that serializes a single value of type T under tag 0. New builds a wrapper
 * around a given value.
 */
using System;
using System.Diagnostics;
using Wup.Jce;

namespace VelreNex.AudioRoom
{
    public class SimpleJceObject<T>: JceStruct
    {
        public T Object { get; set; }

        public override void WriteTo(JceOutputStream outputStream)
        {
            outputStream.Write((object)Object, 0);
        }

        public override void ReadFrom(JceInputStream inputStream)
        {
            try
            {
                // Any exception from Read or from the cast is written to Trace and swallowed, so
                // on failure Object keeps whatever it held before the call.
                Object = (T)inputStream.Read(Object, 0, false);
            }
            catch(Exception e)
            {
                Trace.WriteLine(String.Format("Read Simple Jce From Stream Failed! exception=>{0}", e));
            }
        }

        public static SimpleJceObject<T> New(T obj)
        {
            return new SimpleJceObject<T>() { Object = obj };
        }
    }
}
