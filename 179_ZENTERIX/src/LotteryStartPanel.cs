/*
 * Describes what a presenter may start: an award class list, a result code, error text, an
 * extra-ticket cap, and the maximum versus currently available start counts. The seven fields
 * travel as Jce tags 0 to 6, and ReadFrom mirrors WriteTo's tag order exactly.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class LotteryStartPanel : JceStruct
    {
        // presenter id
        private long _lPid;
        // 0 - 成功
        private int _iRet;
        // editbox错误提示
        private string _sErrMsg = "";
        // 预留,最大可用额外抽奖券数量
        private long _lMaxExTicket;
        // 最大可发起抽奖数
        private int _iMaxStartNum;
        // 目前可发起抽奖数
        private int _iCanStartNum;

        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }

        /// <summary>
        /// The award class list sits at tag 1, between lPid and iRet. So tag numbers do not follow
        /// the order of the private fields.
        /// </summary>
        public List<LotteryAwardClassInfo> tInfo { get; set; }

        public int iRet
        {
            get { return _iRet; }
            set { _iRet = value; }
        }

        public string sErrMsg
        {
            get { return _sErrMsg; }
            set { _sErrMsg = value; }
        }

        public long lMaxExTicket
        {
            get { return _lMaxExTicket; }
            set { _lMaxExTicket = value; }
        }

        /// <summary>
        /// iMaxStartNum and iCanStartNum are stored separately, and nothing here keeps the
        /// available count within the maximum. For example, a maximum of 3 and an available count
        /// of 5 both pass through unchanged.
        /// </summary>
        public int iMaxStartNum
        {
            get { return _iMaxStartNum; }
            set { _iMaxStartNum = value; }
        }

        public int iCanStartNum
        {
            get { return _iCanStartNum; }
            set { _iCanStartNum = value; }
        }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(lPid, 0);
        _os.Write(tInfo, 1);
        _os.Write(iRet, 2);
        _os.Write(sErrMsg, 3, false);
        _os.Write(lMaxExTicket, 4);
        _os.Write(iMaxStartNum, 5);
        _os.Write(iCanStartNum, 6);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        // Values are read in tag order 0 to 6. The list at tag 1 is cast back to
        // List<LotteryAwardClassInfo>.
        lPid = (long)_is.Read(lPid, 0, false);
        tInfo = (List<LotteryAwardClassInfo>) _is.Read(tInfo, 1, false);
        iRet = (int)_is.Read(iRet, 2, false);
        sErrMsg = _is.Read(sErrMsg, 3, false);
        lMaxExTicket = (long)_is.Read(lMaxExTicket, 4, false);
        iMaxStartNum = (int)_is.Read(iMaxStartNum, 5, false);
        iCanStartNum = (int)_is.Read(iCanStartNum, 6, false);
    }

    public override void Display(System.Text.StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(lPid, "lPid");
        _ds.Display(tInfo, "tInfo");
        _ds.Display(iRet, "iRet");
        _ds.Display(sErrMsg, "sErrMsg");
        _ds.Display(lMaxExTicket, "lMaxExTicket");
        _ds.Display(iMaxStartNum, "iMaxStartNum");
        _ds.Display(iCanStartNum, "iCanStartNum");
    }

    }
}
