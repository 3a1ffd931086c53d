/*
 * Converts Jce structures to and from raw bytes and Base64 text. Writing runs the object's WriteTo
 * into a JceOutputStream. Reading builds an empty instance and fills it through ReadFrom from a
 * JceInputStream. Every method logs a failure through Trace and returns an empty or null result
 * instead of throwing, so callers must check what comes back. The string methods put the byte
 * methods' format into Base64, so text from ToString is read back with FromString of the same
 * structure type.
 */
using Wup.Jce;

namespace AudioRoomShare.Jce
{
    public class JceSerializer
    {
        /// <summary>
        /// Returns "" both for a null object and when encoding fails, so an empty result does not
        /// tell the two cases apart.
        /// </summary>
        public static string ToString<T>(T obj)
            where T : JceStruct
        {
            try
            {
                if (obj == null)
                {
                    return "";
                }

                JceOutputStream oos = new JceOutputStream();
                obj.WriteTo(oos);
                return System.Convert.ToBase64String(oos.toByteArray());
            }
            catch (System.Exception e)
            {
                System.Diagnostics.Trace.WriteLine(
                    string.Format("translate object to string failed! obj=>{0}, exception=>{1}", obj, e));
                return "";
            }
        }

        /// <summary>
        /// Returns null for null or empty text, and for text that is not valid Base64 or does not
        /// decode into T. Otherwise it returns a new T filled by ReadFrom.
        /// </summary>
        public static T FromString<T>(string base64String)
            where T : JceStruct, new()
        {
            try
            {
                if (string.IsNullOrEmpty(base64String))
                {
                    return null;
                }

                JceInputStream ois = new JceInputStream(System.Convert.FromBase64String(base64String));
                T obj = new T();
                obj.ReadFrom(ois);

                return obj;
            }
            catch (System.Exception e)
            {
                System.Diagnostics.Trace.WriteLine(string.Format(
                    "translate string to object failed! data=>{0}, exception=>{1}", base64String, e));
                return null;
            }
        }

        /// <summary>
        /// Non-generic form for a type known only at run time. A null type, or a type without a
        /// public parameterless constructor, throws inside the try and yields null. The check uses
        /// IsSubclassOf, so passing typeof(JceStruct) itself also returns null.
        /// </summary>
        public static JceStruct FromString(string base64String, System.Type jceStructType)
        {
            try
            {
                if (string.IsNullOrEmpty(base64String) || !jceStructType.IsSubclassOf(typeof(JceStruct)))
                {
                    return null;
                }

                JceInputStream ois = new JceInputStream(System.Convert.FromBase64String(base64String));
                JceStruct resp = System.Activator.CreateInstance(jceStructType) as JceStruct;
                resp?.ReadFrom(ois);
                return resp;
            }
            catch (System.Exception e)
            {
                System.Diagnostics.Trace.WriteLine(string.Format(
                    "translate string to object by Type failed! data=>{0}, exception=>{1}", base64String, e));
                return null;
            }
        }

        /// <summary>
        /// Unlike ToString, the two failure cases differ here: a null object gives an empty array,
        /// and a failed write gives null.
        /// </summary>
        public static byte[] ToBytes<T>(T obj)
            where T : JceStruct
        {
            if (obj == null)
            {
                return new byte[0];
            }
            
            try
            {
                JceOutputStream oos = new JceOutputStream();
                obj.WriteTo(oos);
                return oos.toByteArray();
            }
            catch (System.Exception e)
            {
                System.Diagnostics.Trace.WriteLine(
                    string.Format("translate object to bytes failed! obj=>{0}, exception=>{1}", obj, e));
                return null;
            }
        }

        /// <summary>
        /// An empty array, such as ToBytes returns for a null object, comes back as null rather
        /// than as a default T.
        /// </summary>
        public static T FromBytes<T>(byte[] data) where T : JceStruct, new()
        {
            try
            {
                if (data == null || data.Length == 0)
                {
                    return null;
                }

                var ois = new JceInputStream(data);
                T obj = new T();
                obj.ReadFrom(ois);

                return obj;
            }
            catch (System.Exception e)
            {
                System.Diagnostics.Trace.WriteLine(
                    string.Format("translate bytes to object failed! data=>{0}, exception=>{1}", data, e));
                return null;
            }
        }
    }
}
