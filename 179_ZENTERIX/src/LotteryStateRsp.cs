/*
 * Returns a presenter id, a presenter state code and a blacklist flag as Jce tags 0, 1 and 2.
 * Display lists all three by name.
 */
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class LotteryStateRsp : JceStruct
    {
        // presenter id
        private long _lPid;
        // 1 开播非抽奖,2 抽奖可发起,3 准备中,4 开奖中,5 结算中界面显示, 6 主播正在被举报
        private int _iPresenterState;
        // 1 在黑名单中
        private int _iInBalckList;

        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }

        /// <summary>
        /// The field comment lists state codes 1 to 6. The value is copied as is with no range
        /// check, so a 0 left by an unset field also reaches callers.
        /// </summary>
        public int iPresenterState
        {
            get { return _iPresenterState; }
            set { _iPresenterState = value; }
        }

        /// <summary>
        /// A value of 1 marks the user as blacklisted. The name string that Display passes repeats
        /// the property's spelling exactly.
        /// </summary>
        public int iInBalckList
        {
            get { return _iInBalckList; }
            set { _iInBalckList = value; }
        }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(lPid, 0);
        _os.Write(iPresenterState, 1);
        _os.Write(iInBalckList, 2);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        lPid = (long)_is.Read(lPid, 0, false);
        iPresenterState = (int)_is.Read(iPresenterState, 1, false);
        iInBalckList = (int)_is.Read(iInBalckList, 2, false);
    }

    public override void Display(System.Text.StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(lPid, "lPid");
        _ds.Display(iPresenterState, "iPresenterState");
        _ds.Display(iInBalckList, "iInBalckList");
    }

    }
}
