/*
 * Converts Jce structs to and from Base64 strings by calling their WriteTo and ReadFrom methods
 * through reflection, looked up by name. ConvertToBase64 returns null if WriteTo is missing or if
 * anything fails. ConvertToTaf returns default(T) on any failure, for example bad Base64, no
 * parameterless constructor or no ReadFrom method.
 */
using System;
using Wup.Jce;

namespace Zenterix.IPC
{
    public class ProtocalConverter
    {
        public static string ConvertToBase64<T>(T rsp)
        {
            string sBase64 = null;
            try
            {
                // Looked up by name on the runtime type, so any object with a public
                // single-argument WriteTo works, not only JceStruct subclasses.
                var writeTo = rsp.GetType().GetMethod("WriteTo");
                JceOutputStream jceOStream = new JceOutputStream();
                if (writeTo == null)
                    return null;

                writeTo.Invoke(rsp, new object[] { jceOStream });

                sBase64 = Convert.ToBase64String(jceOStream.toByteArray());
            }
            catch { }

            return sBase64;
        }

        public static T ConvertToTaf<T>(string sBase64)
        {
            try
            {
                Type type = typeof(T);
                JceInputStream jceIStream = new JceInputStream(Convert.FromBase64String(sBase64));

                // T needs a public parameterless constructor; without one, CreateInstance throws
                // and the catch below returns default(T).
                var temp = (T)Activator.CreateInstance(type, null);
                type.GetMethod("ReadFrom").Invoke(temp, new object[] { jceIStream });

                return temp;
            }
            catch { }

            return default(T);
        }
    }

}
