/*
 * Converts Jce structs to and from Base64 by calling their WriteTo and ReadFrom methods through
 * reflection. Either direction returns null or default(T) on any failure instead of throwing.
 */
using System;
using System.Reflection;
using Wup.Jce;

namespace Zenterix.AnchorFrame.TafLocal.Func
{
    /// <summary>
    /// Taf协议转换
    /// </summary>
    public class ProtocalConverter
    {
        /// <summary>
        /// 转换为base64
        /// </summary>
        /// <param name="rsp"></param>
        /// <returns></returns>
        public static string ConvertToBase64<T>(T rsp)
        {
            string sBase64 = null;
            try
            {
                // Looked up by name on the runtime type. A null rsp throws here, and the method
                // returns null.
                MethodInfo MethodWriteTo = rsp.GetType().GetMethod("WriteTo");

                JceOutputStream os = new JceOutputStream();
                if (MethodWriteTo == null)
                    return null;
                MethodWriteTo.Invoke(rsp, new object[] { os });
                sBase64 = System.Convert.ToBase64String(os.toByteArray());
            }
            catch (Exception e)
            {
            }
            return sBase64;
        }

        /// <summary>
        /// 转换为Taf实体
        /// </summary>
        /// <param name="sBase64"></param>
        /// <returns></returns>
        public static T ConvertToTaf<T>(string sBase64)
        {
            try
            {
                Type _type = typeof(T);

                //base64 to is
                JceInputStream _is = new JceInputStream(System.Convert.FromBase64String(sBase64));
                // T needs a public parameterless constructor. Invalid Base64, a missing ReadFrom
                // or a read error all end in default(T).
                T _req = (T)Activator.CreateInstance(_type, null);
                _type.GetMethod("ReadFrom").Invoke(_req, new object[] { _is });

                return _req;
            }
            catch (System.Exception ex)
            {
            }
            return default(T);
        }
    }
}
