/*
 * Converts structures between their Jce binary form and base64 text by calling their WriteTo or
 * ReadFrom methods through reflection. Failures are swallowed: encoding returns null, and decoding
 * returns the default value of T.
 */
using System;

using Wup;
using Wup.Jce;
using System.Reflection;

namespace Zenterix.HomePageEx2.PlayerModel
{ 
    /// <summary>
    /// 管道协议解析
    /// </summary>
    public  class ProtocalConverter
    {
        /// <summary>
        /// Taf到Base64的转换
        /// </summary>
        /// <example>
        ///  public static string ConvertToBase64(myReq.RegisterReq rsp)
        /// </example>
        public static string ConvertToBase64<T>(T rsp)
        {
            string sReturn = null;
            try
            {
                // Uses the runtime type, so a derived object's own WriteTo is found.
                var method = rsp.GetType().GetMethod("WriteTo");
                JceOutputStream jos = new JceOutputStream();
                if (method != null)
                {
                    var o = method.Invoke(rsp, new object[] { jos });
                }
                sReturn = Convert.ToBase64String(jos.toByteArray());
            }
            catch { }
            return sReturn;
        }
        /// <summary>
        /// Base64到Taf的转换
        /// </summary>
        /// <example>
        /// public static myReq.RegisterReq ConvertToTaf(string sBase64)
        /// </example>
        public static T ConvertToTaf<T>(string sBase64)
        {
            try
            {
                Type t = typeof(T);

                JceInputStream jis = new JceInputStream(Convert.FromBase64String(sBase64));
                // T must have a public parameterless constructor and a ReadFrom method; bad base64
                // or a missing method also end in default(T).
                T rsp = (T)Activator.CreateInstance(t);

                var method = t.GetMethod("ReadFrom");
                method.Invoke(rsp, new object[] { jis });
                return rsp;
            }
            catch 
            {
            }
            return default(T);
        }
    }
}
