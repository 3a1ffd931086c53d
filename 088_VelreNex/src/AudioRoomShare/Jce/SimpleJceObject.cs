/*
 * Wraps one value of type T as a Jce structure stored under tag 0, so a plain value can pass
 * through JceSerializer; a failed read is logged and leaves Object as it was.
 */
using Wup.Jce;

namespace AudioRoomShare.Jce
{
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
                Object = inputStream.Read<T>(Object, 0, false);
            }
            catch (System.Exception e)
            {
                System.Diagnostics.Trace.WriteLine(
                    string.Format("Read Simple Jce From Stream Failed! exception=>{0}", e));
            }
        }

        /// <summary>
        /// Shortcut that builds a wrapper around obj.
        /// </summary>
        public static  SimpleJceObject<T> New(T obj)
        {
            return new SimpleJceObject<T>() {Object = obj};
        }
    }
}
