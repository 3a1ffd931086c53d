/*
 * Holds the same five user-award fields as LotteryUserAwardInfo under the same tags 0 to 4. It
 * adds iRank at tag 5, which is always written and read last.
 */
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class LotteryUserAwardInfoRank : JceStruct
    {
        private long _lUid;
        private long _lYYid;
        private string _sNickName = "";
        private string _sLogo = "";
        private string _sAwardName = "";
        private int _iRank;

        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value; }
        }

        public long lYYid
        {
            get { return _lYYid; }
            set { _lYYid = value; }
        }

        public string sNickName
        {
            get { return _sNickName; }
            set { _sNickName = value; }
        }

        public string sLogo
        {
            get { return _sLogo; }
            set { _sLogo = value; }
        }

        public string sAwardName
        {
            get { return _sAwardName; }
            set { _sAwardName = value; }
        }

        /// <summary>
        /// Rank value carried at tag 5. No other field here derives it; it is only stored and
        /// passed on.
        /// </summary>
        public int iRank
        {
            get { return _iRank; }
            set { _iRank = value; }
        }

    /// <summary>
    /// Tags 0 to 4 match LotteryUserAwardInfo.WriteTo field for field. Keep them aligned if either
    /// type changes, or the shared fields stop lining up.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(lUid, 0);
        _os.Write(lYYid, 1);
        _os.Write(sNickName, 2, false);
        _os.Write(sLogo, 3, false);
        _os.Write(sAwardName, 4, false);
        _os.Write(iRank, 5);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        // The read order is uid, lYYid, three strings, then rank, exactly as WriteTo writes them.
        lUid = (long)_is.Read(lUid, 0, false);
        lYYid = (long)_is.Read(lYYid, 1, false);
        sNickName = _is.Read(sNickName, 2, false);
        sLogo = _is.Read(sLogo, 3, false);
        sAwardName = _is.Read(sAwardName, 4, false);
        iRank = (int)_is.Read(iRank, 5, false);
    }

    public override void Display(System.Text.StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(lUid, "lUid");
        _ds.Display(lYYid, "lYYid");
        _ds.Display(sNickName, "sNickName");
        _ds.Display(sLogo, "sLogo");
        _ds.Display(sAwardName, "sAwardName");
        _ds.Display(iRank, "iRank");
    }

    }
}
