/*
 * Announces a mic-seat user change as three JCE fields: an opaque byte payload at tag 0, the
 * sender kind at tag 1 and a task id at tag 2.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.DraroRia
{
    public class MicSeatUserChangeNotice : JceStruct
    {
        /// <summary>
        /// MicSeatUserInfoList
        /// </summary>
        public List<byte> vData { get; set; }
        /// <summary>
        /// 来自 0 c++前端; 1 jce小程序;  2 blink小程序
        /// </summary>
        public int From { get; set; }
        /// <summary>
        /// 任务ID, 返回时携带
        /// </summary>
        public long TaskId { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            // The payload stays as raw bytes, and nothing in this struct decodes it.
            vData = (List<byte>)_is.Read(vData, 0, false);
            From = _is.Read(From, 1, false);
            TaskId = _is.Read(TaskId, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(vData, 0);
            _os.Write(From, 1);
            _os.Write(TaskId, 2);
        }
    }
}
