/*
 * Converts Jce structures to and from Base64 strings. Reflection finds each type's WriteTo or
 * ReadFrom method at run time, so T need not be constrained. Both directions swallow exceptions
 * and signal failure by a null or default result.
 */
using System;
using System.Reflection;
using Wup.Jce;

namespace Zenterix.AnchorModel.TafLocal.Func {
    /// <summary>
    /// 协议转换类型
    /// </summary>
    public class ProtocalConverter {


        public static string ConvertToBase64<T>(T rsp) {

            string sRsp = null;

            try {

                Type rspType = rsp.GetType();
                // A type without a public WriteTo is not an error: the empty stream is encoded,
                // giving an empty Base64 string.
                var writeToMethodInfo = rspType.GetMethod("WriteTo");

                var oStream = new JceOutputStream();

                if (writeToMethodInfo == null) {
                    //do nothing
                } else {

                    writeToMethodInfo.Invoke(rsp, new object[] { oStream });
                }

                sRsp = Convert.ToBase64String(oStream.toByteArray());

            } catch { }

            // Null only when something threw, for example a null rsp failing at GetType.
            return sRsp;

        }


        public static T ConvertToTaf<T>(string sBase64) {
            try {

                Type sType = typeof(T);

                JceInputStream inputP = new JceInputStream(Convert.FromBase64String(sBase64));

                // T needs a public parameterless constructor; bad Base64, a missing constructor or
                // a missing ReadFrom all end in default(T).
                T rsp = (T)Activator.CreateInstance(sType, new object[] { });

                sType.GetMethod("ReadFrom").Invoke(rsp, new object[] { inputP });

                return rsp;

            } catch { }

            return default(T);
        }
    }
}
