/*
 * Returns a user's uid and ticket count as Jce tags 0 and 1.
 */
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class LotteryUserInfoRsp : JceStruct
    {
        // UID
        private long _lUid;
        // 增加抽奖券银票数量
        private int _iTicketNum;

        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value; }
        }

        /// <summary>
        /// The ticket count is held as a 32-bit int at tag 1 and is not validated. A negative value
        /// would pass through unchanged.
        /// </summary>
        public int iTicketNum
        {
            get { return _iTicketNum; }
            set { _iTicketNum = value; }
        }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(lUid, 0);
        _os.Write(iTicketNum, 1);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        // Both values are read as optional, in the same tag order as WriteTo.
        lUid = (long)_is.Read(lUid, 0, false);
        iTicketNum = (int)_is.Read(iTicketNum, 1, false);
    }

    public override void Display(System.Text.StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(lUid, "lUid");
        _ds.Display(iTicketNum, "iTicketNum");
    }

    }
}
