/*
 * Converts Jce structs to and from byte arrays and base64 strings. The helpers with try blocks
 * report failure by value: FromString gives default for a null, empty or undecodable string,
 * FromBytes gives default when parsing throws, and ToString gives an empty string for null or on
 * error.
 */
using System;

namespace CP.IPC
{
    public class JceSerialize
    {
        public static T FromString<T>(string base64String) where T: Wup.Jce.JceStruct, new()
        {
            try
            {
                // default is null for these class types, so callers must check the result for
                // null.
                if (string.IsNullOrEmpty(base64String))
                    return default;
                Wup.Jce.JceInputStream iss = new Wup.Jce.JceInputStream(System.Convert.FromBase64String(base64String));
                T jce = new T();
                jce.ReadFrom(iss);
                return jce;
            }
            catch (Exception)
            {
                return default;
            }

        }

        public static string ToString<T>(T obj) where T: Wup.Jce.JceStruct
        {
            try
            {
                if (null == obj) return "";

                Wup.Jce.JceOutputStream output = new Wup.Jce.JceOutputStream();
                obj.WriteTo(output);
                return System.Convert.ToBase64String(output.toByteArray());
            }
            catch (Exception)
            {
                return "";
            }
        }

        public static T FromBytes<T>(byte[] bytes) where T : Wup.Jce.JceStruct, new()
        {
            try
            {
                Wup.Jce.JceInputStream iss = new Wup.Jce.JceInputStream(bytes);
                T jce = new T();
                jce.ReadFrom(iss);
                return jce;
            }
            catch (Exception)
            {
                return default;
            }
        }

        /// <summary>
        /// Unlike the other helpers it lets exceptions from WriteTo reach the caller; a null struct
        /// yields an empty array.
        /// </summary>
        public static byte[] ToBytes(Wup.Jce.JceStruct jceStruct)
        {
            if (null != jceStruct)
            {
                Wup.Jce.JceOutputStream jofs = new Wup.Jce.JceOutputStream();
                jceStruct.WriteTo(jofs);
                return jofs.toByteArray();
            }
            return new byte[] { };
        }
    }
}
