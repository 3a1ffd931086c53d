/*
 * Converts Jce-serializable objects to and from base64 through reflection. ConvertToBase64 calls
 * the object's public WriteTo on a JceOutputStream and encodes the resulting bytes. ConvertToTaf
 * decodes the text, creates a new T and calls its ReadFrom. Any failure is swallowed, yielding
 * null or default(T).
 */
using System;
using Wup.Jce;
using Wup;
using QuaneRex;

namespace Zenterix.PlayerModel.VideoFunc
{
    using Convert = System.Convert;
    public class ProtocalConverter
    {
        public static string ConvertToBase64<T>(T rsp)
        {
            string result = null;
            try
            {
                // The lookup is by name only, so an object with no WriteTo method makes the method
                // return null before anything is written.
                var WriteTo = rsp.GetType().GetMethod("WriteTo");
                var jce = new JceOutputStream();
                if (WriteTo == null) return null;
                WriteTo.Invoke(rsp, new object[] { jce });
                result = Convert.ToBase64String(jce.toByteArray());
            }
            catch (Exception)
            {
            }
            return result;
        }

        public static T ConvertToTaf<T>(string sBase64)
        {
            try
            {
                var type = typeof(T);
                byte[] byteData = Convert.FromBase64String(sBase64);
                var jce = new JceInputStream(byteData);
                // T needs a public parameterless constructor; bad base64, a missing ReadFrom or a
                // read error all end in default(T).
                T result = (T)Activator.CreateInstance(type, null);
                type.GetMethod("ReadFrom").Invoke(result, new object[] { jce });
                return result;
            }
            catch (Exception)
            { }
            return default(T);
        }
    }
}
