using Wup.Jce;

namespace VelreNex.DraroRia
{
    /// <summary>
    /// 获取麦位信息
    /// </summary>
    public class PullMicSeatUserNotice : JceStruct
    {
        /// <summary>
        /// 来自 0 c++前端; 1 jce小程序;  2 blink小程序
        /// </summary>
        public int From { get; set; }
        /// <summary>
        /// 任务ID, 返回时携带
        /// </summary>
        public long TaskId { get; set; }

        /// <summary>
        /// From reads as 0 when absent.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            From = _is.Read(From, 0, false);
            TaskId = _is.Read(TaskId, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(From, 0);
            // TaskId must come back unchanged so the reply can be matched to this request.
            _os.Write(TaskId, 1);
        }
    }
}
