/*
 * Carries a user identity, a presenter id, and a topid and subid pair for a lottery user query, as
 * Jce tags 0 to 3.
 */
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class LotteryUserReq : JceStruct
    {
        // 主播ID, 在lPid或lTid+lSid至少要填一组
        private long _lPid;
        // topid
        private long _lTid;
        // subid
        private long _lSid;

        public UserId tUserId { get; set; }

        /// <summary>
        /// The field comment requires lPid or the lTid plus lSid pair to be filled. This type does
        /// not check that, so callers must set one group before WriteTo.
        /// </summary>
        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }

        public long lTid
        {
            get { return _lTid; }
            set { _lTid = value; }
        }

        public long lSid
        {
            get { return _lSid; }
            set { _lSid = value; }
        }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(tUserId, 0);
        _os.Write(lPid, 1);
        _os.Write(lTid, 2);
        _os.Write(lSid, 3);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        // The reads mirror WriteTo tags 0 to 3. The nested identity is cast back to UserId.
        tUserId = (UserId) _is.Read(tUserId, 0, false);
        lPid = (long)_is.Read(lPid, 1, false);
        lTid = (long)_is.Read(lTid, 2, false);
        lSid = (long)_is.Read(lSid, 3, false);
    }

    public override void Display(System.Text.StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(tUserId, "tUserId");
        _ds.Display(lPid, "lPid");
        _ds.Display(lTid, "lTid");
        _ds.Display(lSid, "lSid");
    }

    }
}
