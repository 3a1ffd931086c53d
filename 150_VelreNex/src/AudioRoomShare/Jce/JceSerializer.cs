/*
 * Converts JceStruct objects to and from byte arrays or Base64 strings by running them through
 * JceOutputStream and JceInputStream. SimpleJceObject wraps one value of any type as a struct
 * stored under tag 0, so it can go through the same helpers. Most failures are logged with Trace
 * and come back as an empty string or a null result instead of being thrown.
 */
using System;
using System.Diagnostics;
using Wup.Jce;

namespace AudioRoomShare.Jce
{
    /// <summary>
    /// JceStruct 序列化帮助类。提供多种将JceStruct转换成其它类型的静态方法
    /// </summary>
    public class JceSerializer
    {
        /// <summary>
        /// 将JceStruct对象序列化成base64字符串
        /// </summary>
        public static string ToString<T>(T obj) where T : JceStruct
        {
            try
            {
                // A null object gives an empty string, which is also what a failed write returns,
                // so an empty result can mean either case.
                if (obj == null) return "";
                JceOutputStream jos = new JceOutputStream();
                // The struct writes its own fields into the stream, and the bytes are then
                // Base64-encoded, so the output can be read back with FromString<T>.
                obj.WriteTo(jos);
                var bytes = jos.toByteArray();
                return Convert.ToBase64String(bytes);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format("translate object to string failed! obj=>{0}, exception=>{1}", obj, ex));
                return "";
            }
        }

        /// <summary>
        /// 将base64字符串反序列化成JceStruct对象
        /// </summary>
        public static T FromString<T>(string base64String)
            where T : JceStruct, new()
        {
            try
            {
                // Null or empty input returns null before decoding. Malformed Base64 throws
                // FormatException, which is caught below and also gives null.
                if (string.IsNullOrEmpty(base64String))
                {
                    return null;
                }
                var arr = Convert.FromBase64String(base64String);
                JceInputStream jis = new JceInputStream(arr);
                // The new() constraint lets the helper build an empty instance, which ReadFrom
                // then fills in place.
                T obj = new T();
                obj.ReadFrom(jis);
                return obj;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format("translate string to object failed! data=>{0}, exception=>{1}", base64String, ex));
                return null;
            }
        }

        /// <summary>
        /// 将base64字符串反序列化成JceStruct对象
        /// </summary>
        /// <param name="jceStructType">要反序列化成的对象类型，该类型必须是继承自JceStruct</param>
        public static JceStruct FromString(string base64String, Type jceStructType)
        {
            try
            {
                // The type must strictly derive from JceStruct, so passing typeof(JceStruct)
                // itself returns null. A null type throws inside the try and also ends as null.
                if (string.IsNullOrEmpty(base64String) || !jceStructType.IsSubclassOf(typeof(JceStruct)))
                    return null;
                var arr = Convert.FromBase64String(base64String);
                JceInputStream jis = new JceInputStream(arr);
                // Activator needs a public parameterless constructor. If there isn't one, it
                // throws, and that is caught and logged.
                JceStruct obj = Activator.CreateInstance(jceStructType) as JceStruct;
                obj?.ReadFrom(jis);
                return obj;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format("translate string to object by Type failed! data=>{0}, exception=>{1}", base64String, ex));
                return null;
            }
        }

        /// <summary>
        /// 将JceStruct对象序列化成byte数组
        /// </summary>
        public static byte[] ToBytes<T>(T obj) where T : JceStruct
        {
            // This null check sits outside the try. A null object gives an empty array, while a
            // failed write gives null, so callers must handle both.
            if (obj == null) return new byte[0];
            try
            {
                JceOutputStream jos = new JceOutputStream();
                obj.WriteTo(jos);
                return jos.toByteArray();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format("translate object to bytes failed! obj=>{0}, exception=>{1}", obj, ex));
                return null;
            }
        }

        /// <summary>
        /// 将byte数组反序列化成JceStruct对象
        /// </summary>
        public static T FromBytes<T>(byte[] data)
            where T : JceStruct, new()
        {
            try
            {
                // An empty array is treated like null, so no struct is built from zero bytes.
                if (data == null || data.Length == 0)
                {
                    return null;
                }
                JceInputStream jis = new JceInputStream(data);
                T obj = new T();
                obj.ReadFrom(jis);
                return obj;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format("translate bytes to object failed! data=>{0}, exception=>{1}", data, ex));
                return null;
            }
        }
    }

    /// <summary>
    /// For example, SimpleJceObject&lt;string&gt;.New("a") passed to JceSerializer.ToBytes writes
    /// the string under tag 0 and nothing else.
    /// </summary>
    public class SimpleJceObject<T> : JceStruct
    {
        public T Object { get; set; }

        public override void WriteTo(JceOutputStream outputStream)
        {
            outputStream.Write(Object, 0);
        }

        public override void ReadFrom(JceInputStream inputStream)
        {
            try
            {
                // The current Object, tag 0 and false go to Read, and the result is cast to T. Any
                // failure, including a bad cast, is logged and leaves Object unchanged.
                Object = (T)inputStream.Read(Object, 0, false);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format("Read Simple Jce From Stream Failed! exception=>{0}", ex));
            }
        }

        public static SimpleJceObject<T> New(T obj)
        {
            return new SimpleJceObject<T>() { Object = obj };
        }
    }

}
