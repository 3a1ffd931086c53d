/*
 * Identifies a lottery request by user, lottery id, topid and subid pair, and game id. These five
 * fields move through Jce tags 0 to 4.
 */
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class LotteryReq : JceStruct
    {
        // 直播间抽奖id
        private long _lLotteryId;
        // topid
        private long _lTid;
        // subid
        private long _lSid;
        // 游戏id，不为空让后台在开通游戏前绑定抽奖
        private int _iGameId;

        /// <summary>
        /// Nested user identity at tag 0. It is null until assigned or read.
        /// </summary>
        public UserId tUserId { get; set; }

        public long lLotteryId
        {
            get { return _lLotteryId; }
            set { _lLotteryId = value; }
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

        public int iGameId
        {
            get { return _iGameId; }
            set { _iGameId = value; }
        }

    public override void WriteTo(JceOutputStream _os)
    {
        // The user identity goes first at tag 0, and the numeric ids follow at tags 1 to 4 in
        // field order.
        _os.Write(tUserId, 0);
        _os.Write(lLotteryId, 1);
        _os.Write(lTid, 2);
        _os.Write(lSid, 3);
        _os.Write(iGameId, 4);
    }

    /// <summary>
    /// Reads back the same tags in the same order as WriteTo. Explicit casts turn each Read result
    /// into the property's type.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
        tUserId = (UserId) _is.Read(tUserId, 0, false);
        lLotteryId = (long)_is.Read(lLotteryId, 1, false);
        lTid = (long)_is.Read(lTid, 2, false);
        lSid = (long)_is.Read(lSid, 3, false);
        iGameId = (int)_is.Read(iGameId, 4, false);
    }

    public override void Display(System.Text.StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(tUserId, "tUserId");
        _ds.Display(lLotteryId, "lLotteryId");
        _ds.Display(lTid, "lTid");
        _ds.Display(lSid, "lSid");
        _ds.Display(iGameId, "iGameId");
    }

    }
}
