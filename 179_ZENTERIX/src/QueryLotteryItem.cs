/*
 * Summarizes one lottery: its id, presenter, start and end times, participant and ticket totals,
 * class, and bean award figures. It also holds a special award and an extra award, each paired
 * with a winner count. WriteTo and ReadFrom walk all thirteen fields in the same order under tags
 * 0 to 12, and Display prints them in that order too.
 */
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class QueryLotteryItem : JceStruct
    {
        // 抽奖id随机值
        private long _lLotteryId;
        // 主播id
        private long _lPid;
        // 抽奖开始时间
        private long _lStartTS;
        // 抽奖结束时间
        private long _lEndTS;
        // 总参与人数
        private int _iUserNum;
        // 总参与抽奖券数
        private int _iTicketNum;
        // 优先展示,不为空标识VIP用户发起抽奖 '80001','80002','80003'
        private int _iClass;
        // 豆子数据
        private int _iBeanAwardNum;
        /// <summary>
        /// Companion to iBeanAwardNum, written at tag 8 just after it. The two values are stored
        /// independently, and neither is computed from the other.
        /// </summary>
        private int _iBeanAwardUserNum;
        // 特别奖
        private string _sSpecialAward = "";
        // 特别奖中奖人数
        private int _iSpecialAwardUserNum;
        // 额外奖
        private string _sExtraAward = "";
        // 额外奖中奖人数
        private int _iExtraAwardUserNum;

        public long lLotteryId
        {
            get { return _lLotteryId; }
            set { _lLotteryId = value; }
        }

        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }

        /// <summary>
        /// Start and end times are plain longs. Nothing here checks that lEndTS is not before
        /// lStartTS, and this type does not fix their unit.
        /// </summary>
        public long lStartTS
        {
            get { return _lStartTS; }
            set { _lStartTS = value; }
        }

        public long lEndTS
        {
            get { return _lEndTS; }
            set { _lEndTS = value; }
        }

        /// <summary>
        /// The participant and ticket totals are separate ints. For example, 3 users with 10
        /// tickets are stored as 3 and 10, and no per-user figure is derived.
        /// </summary>
        public int iUserNum
        {
            get { return _iUserNum; }
            set { _iUserNum = value; }
        }

        public int iTicketNum
        {
            get { return _iTicketNum; }
            set { _iTicketNum = value; }
        }

        /// <summary>
        /// Class code that the field comment ties to lotteries started by VIP users. Any int is
        /// accepted and written at tag 6.
        /// </summary>
        public int iClass
        {
            get { return _iClass; }
            set { _iClass = value; }
        }

        public int iBeanAwardNum
        {
            get { return _iBeanAwardNum; }
            set { _iBeanAwardNum = value; }
        }

        public int iBeanAwardUserNum
        {
            get { return _iBeanAwardUserNum; }
            set { _iBeanAwardUserNum = value; }
        }

        /// <summary>
        /// Each award string pairs with the count that follows it: sSpecialAward with
        /// iSpecialAwardUserNum at tags 9 and 10, and sExtraAward with iExtraAwardUserNum at tags
        /// 11 and 12.
        /// </summary>
        public string sSpecialAward
        {
            get { return _sSpecialAward; }
            set { _sSpecialAward = value; }
        }

        public int iSpecialAwardUserNum
        {
            get { return _iSpecialAwardUserNum; }
            set { _iSpecialAwardUserNum = value; }
        }

        public string sExtraAward
        {
            get { return _sExtraAward; }
            set { _sExtraAward = value; }
        }

        public int iExtraAwardUserNum
        {
            get { return _iExtraAwardUserNum; }
            set { _iExtraAwardUserNum = value; }
        }

    /// <summary>
    /// Writes all thirteen tags in ascending order. ReadFrom must use the same number for each
    /// field, or values land in the wrong properties.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(lLotteryId, 0);
        _os.Write(lPid, 1);
        _os.Write(lStartTS, 2);
        _os.Write(lEndTS, 3);
        _os.Write(iUserNum, 4);
        _os.Write(iTicketNum, 5);
        _os.Write(iClass, 6);
        _os.Write(iBeanAwardNum, 7);
        _os.Write(iBeanAwardUserNum, 8);
        _os.Write(sSpecialAward, 9, false);
        _os.Write(iSpecialAwardUserNum, 10);
        _os.Write(sExtraAward, 11, false);
        _os.Write(iExtraAwardUserNum, 12);
    }

    /// <summary>
    /// The strings at tags 9 and 11 are read without a cast, while the numeric reads are cast to
    /// long or int to match each property.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
        lLotteryId = (long)_is.Read(lLotteryId, 0, false);
        lPid = (long)_is.Read(lPid, 1, false);
        lStartTS = (long)_is.Read(lStartTS, 2, false);
        lEndTS = (long)_is.Read(lEndTS, 3, false);
        iUserNum = (int)_is.Read(iUserNum, 4, false);
        iTicketNum = (int)_is.Read(iTicketNum, 5, false);
        iClass = (int)_is.Read(iClass, 6, false);
        iBeanAwardNum = (int)_is.Read(iBeanAwardNum, 7, false);
        iBeanAwardUserNum = (int)_is.Read(iBeanAwardUserNum, 8, false);
        sSpecialAward = _is.Read(sSpecialAward, 9, false);
        iSpecialAwardUserNum = (int)_is.Read(iSpecialAwardUserNum, 10, false);
        sExtraAward = _is.Read(sExtraAward, 11, false);
        iExtraAwardUserNum = (int)_is.Read(iExtraAwardUserNum, 12, false);
    }

    /// <summary>
    /// Display labels each value with its property name, in tag order.
    /// </summary>
    public override void Display(System.Text.StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(lLotteryId, "lLotteryId");
        _ds.Display(lPid, "lPid");
        _ds.Display(lStartTS, "lStartTS");
        _ds.Display(lEndTS, "lEndTS");
        _ds.Display(iUserNum, "iUserNum");
        _ds.Display(iTicketNum, "iTicketNum");
        _ds.Display(iClass, "iClass");
        _ds.Display(iBeanAwardNum, "iBeanAwardNum");
        _ds.Display(iBeanAwardUserNum, "iBeanAwardUserNum");
        _ds.Display(sSpecialAward, "sSpecialAward");
        _ds.Display(iSpecialAwardUserNum, "iSpecialAwardUserNum");
        _ds.Display(sExtraAward, "sExtraAward");
        _ds.Display(iExtraAwardUserNum, "iExtraAwardUserNum");
    }

    }
}
