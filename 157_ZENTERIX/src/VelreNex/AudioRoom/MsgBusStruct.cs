/*
 * Provides a generic wrapper that puts any single value at tag 0 of a Jce payload, plus the
 * start-up parameters for launching a component. ProcessStartParam writes its pipe name and start
 * room id at tags 1 and 2 and can also dump them as text through Display.
 */
using System;
using System.Diagnostics;
using System.Text;
using Wup.Jce;

namespace VelreNex.AudioRoom
{
    public class SimpleJceObject<T> : Wup.Jce.JceStruct
    {
        public T Object { get; set; }

        public override void WriteTo(JceOutputStream outputStream)
        {
            outputStream.Write(Object, 0);
        }

        /// <summary>
        /// If Read throws, the exception is only traced and the assignment never happens, so Object
        /// keeps whatever it held before and the caller gets no other sign of failure.
        /// </summary>
        public override void ReadFrom(JceInputStream inputStream)
        {
            try
            {
                Object = (T)inputStream.Read(Object, 0, false);
            }
            catch (Exception e)
            {
                Trace.WriteLine($"Read Simple Jce From Stream Failed! exception=>{e}");
            }
        }

        /// <summary>
        /// Factory shorthand that sets Object at construction, so a value can be wrapped and
        /// written in one expression.
        /// </summary>
        public static SimpleJceObject<T> New(T obj)
        {
            return new SimpleJceObject<T> { Object = obj };
        }
    }

    /// <summary>
    /// 启动指定组件的启动配置参数
    /// </summary>
    public sealed class ProcessStartParam : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 初始启动的roomId
        /// </summary>
        public string startupRoomId { get => _startupRoomId;
            set => _startupRoomId = value; }

        private string _startupRoomId = "";

        /// <summary>
        /// 启动进程的pipe名
        /// </summary>
        public string pipeName { get => _pipeName; set => _pipeName = value; }

        private string _pipeName = "";

        #region JceStrut
        /// <summary>
        /// Tags start at 1 and tag 0 is never used; pipeName comes before startupRoomId here and in
        /// ReadFrom and Display.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(pipeName, 1, true);
            _os.Write(startupRoomId, 2, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            pipeName = _is.Read(pipeName, 1, false);
            startupRoomId = _is.Read(startupRoomId, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            var ds = new JceDisplayer(_os, _level);
            ds.Display(pipeName, "pipeName");
            ds.Display(startupRoomId, "startupRoomId");
        }
        #endregion
    }
}
