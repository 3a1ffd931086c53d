/*
 * Reports a play state change for the pid value, with the state and its reason as ints under tags
 * 1 and 2.
 */
using  Wup.Jce;

namespace VelreNex.MultiViewWatch
{
    public sealed class StreamStateNotify : JceStruct
    {
        /// <summary>
        /// Written as a long at tag 0. reason defaults to 0, and state to the int default of 0.
        /// </summary>
        public long pid { get; set; } = 0;

        /// <summary>
        /// 播放状态
        /// </summary>
        public int state { get; set; }
        /// <summary>
        /// 播放状态变化原因
        /// </summary>
        public int reason { get; set; } = 0;

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.pid, 0);
            _os.Write(this.state, 1);
            _os.Write(this.reason, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.pid = _is.Read(this.pid, 0, false);
            this.state = _is.Read(this.state, 1, false);
            this.reason = _is.Read(this.reason, 2, false);
        }
    }
}
