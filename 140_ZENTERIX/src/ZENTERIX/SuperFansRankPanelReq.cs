/*
 * Wraps a request of a UserId struct and a long PID. Both are written and read under tags 0 and 1,
 * and Display prints them in the same order.
 */
using Wup.Jce;

namespace ZENTERIX {
    /// <summary>
    /// 超粉爱心周榜请求
    /// </summary>
    public sealed class SuperFansRankPanelReq : JceStruct
    {
        private long _lPid = 0;

        public UserId tUserId { get; set; }
        public long lPid { get => _lPid; set => _lPid = value; }

        public override void WriteTo(JceOutputStream _os)
        {
            // tUserId has no initializer, so it is null until it is set or read. The cast selects
            // the nested-struct write for tag 0.
            _os.Write((JceStruct)tUserId, 0);
            _os.Write(lPid, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tUserId = (UserId)_is.Read(this.tUserId, 0, false);
            this.lPid = _is.Read(this.lPid, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tUserId, "tUserId");
            _ds.Display(this.lPid, "lPid");
        }
    }
}
