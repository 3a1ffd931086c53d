/*
 * Converts Jce structs to and from bytes, and to and from Base64 text so they can pass through
 * strings. The decoders return null on empty input or any failure, and the encoders return empty
 * output for null, so callers must check the results.
 */
using System;
using Wup.Jce;

namespace Zenterix.CloudGame.Shared.IPC
{
    public class JceSerialize
    {
        /// <summary>
        /// Bad Base64 and missing required tags both throw, and either case ends in null.
        /// </summary>
        public static T FromString<T>(string base64String) where T : JceStruct, new()
        {
            try
            {

                if (string.IsNullOrEmpty(base64String))
                {
                    return null;
                }
                var data = Convert.FromBase64String(base64String);
                var inputStream = new JceInputStream(data);
                T resp = new T();
                resp.ReadFrom(inputStream);
                return resp;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// A null object and a write that throws both give an empty string, so the two cases look
        /// the same to the caller.
        /// </summary>
        public static string ToString<T>(T obj) where T : JceStruct
        {
            try
            {

                if (obj == null)
                {
                    return "";
                }
                JceOutputStream jceOutputStream = new JceOutputStream();
                obj.WriteTo(jceOutputStream);
                var data = jceOutputStream.toByteArray();
                return Convert.ToBase64String(data);
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// 单向 byte转对象
        /// </summary>
        public static T FromBytes<T>(byte[] bytes) where T : JceStruct, new()
        {
            try
            {
                // A null array is not checked first; any exception from building the stream or
                // reading becomes null.
                var inputStream = new JceInputStream(bytes);
                T resp = new T();
                resp.ReadFrom(inputStream);
                return resp;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// 单向 obj转byte
        /// </summary>
        public static byte[] ToBytes(JceStruct jceStruct)
        {
            // This method has no try block, so exceptions from WriteTo reach the caller; null
            // gives an empty array.
            if (jceStruct != null)
            {
                JceOutputStream jceOutputStream = new JceOutputStream();
                jceStruct.WriteTo(jceOutputStream);
                return jceOutputStream.toByteArray();
            }
            return new byte[0];
        }
    }
}
