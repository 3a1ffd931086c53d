/*
 * Converts Jce-serialisable objects to and from Base64 text through reflection, calling their
 * WriteTo and ReadFrom methods; ProcessManager uses the first to pass start arguments on the
 * command line.
 */
using System;
using System.Reflection;
using Wup.Jce;

namespace Zenterix.ViewFrame.HomePageEx.VideoFunc
{
    public class ProtocalConverter
    {
        /// <summary>
        /// Returns null if anything throws; a type without a WriteTo method skips the write step.
        /// </summary>
        public static string ConvertToBase64<T>(T rsp)
        {
            string strData = null;
            try
            {
                MethodInfo rspToPackWriteFunc = rsp.GetType().GetMethod("WriteTo");
                JceOutputStream outputStream = new JceOutputStream();
                if (rspToPackWriteFunc == null)
                {
                }
                else
                {
                    rspToPackWriteFunc.Invoke(rsp, new object[] { outputStream });
                }
                strData = Convert.ToBase64String(outputStream.toByteArray());

            }
            catch (Exception e)
            {
            }

            return strData;
        }

        /// <summary>
        /// T needs a parameterless constructor and a public ReadFrom method; invalid Base64 or any
        /// other failure returns default(T).
        /// </summary>
        public static T ConvertToTaf<T>(string sBase64)
        {
            try
            {
                var type = typeof(T);

                JceInputStream inputStream = new JceInputStream(Convert.FromBase64String(sBase64));
                T obj = (T)Activator.CreateInstance(type,null);

                type.GetMethod("ReadFrom").Invoke(obj, new object[] { inputStream });

                return obj;
            }
            catch (Exception e)
            {
            }
            return default(T);
        }
    }
}
