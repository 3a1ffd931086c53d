/*
 * Holds a settle result code with aggregate lottery data and extra-award info, written and read as
 * Jce tags 0, 1 and 2.
 */
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class LotterySettlePanel : JceStruct
    {
        // 0 - 成功
        private int _iRet;

        /// <summary>
        /// Only 0 has a meaning given in the field comment. Other values pass through without being
        /// interpreted here.
        /// </summary>
        public int iRet
        {
            get { return _iRet; }
            set { _iRet = value; }
        }

        /// <summary>
        /// Both nested structs are null until set or read.
        /// </summary>
        public LotteryAggreData tAggreData { get; set; }
        public LotteryExtraAwardInfo tExtraAwardInfo { get; set; }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(iRet, 0);
        _os.Write(tAggreData, 1);
        _os.Write(tExtraAwardInfo, 2);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        iRet = (int)_is.Read(iRet, 0, false);
        tAggreData = (LotteryAggreData) _is.Read(tAggreData, 1, false);
        tExtraAwardInfo = (LotteryExtraAwardInfo) _is.Read(tExtraAwardInfo, 2, false);
    }

    public override void Display(System.Text.StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(iRet, "iRet");
        _ds.Display(tAggreData, "tAggreData");
        _ds.Display(tExtraAwardInfo, "tExtraAwardInfo");
    }

    }
}
