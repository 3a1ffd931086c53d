/*
 * Groups the lottery state, award, lottery data, extra-award info, gift-to-ticket options and
 * ticket price into one Jce struct. The six fields are written under tags 0 to 5 in declaration
 * order and read back in the same order.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class LotteryPanel : JceStruct
    {
        // 0 - 无抽奖, 1 - 准备, 2 - 开奖, 3 - 结束
        private int _iState;
        // 当前抽奖的抽奖券单价
        private int _iTicketPrice;
        public int iState
        {
            get { return _iState; }
            set { _iState = value; }
        }

        /// <summary>
        /// The three nested structs and the list start as null. Nothing in this type creates them,
        /// so ReadFrom or a caller must fill them before anyone uses them.
        /// </summary>
        public LotteryAwardInfo tAward { get; set; }
        public LotteryData tData { get; set; }
        public LotteryExtraAwardInfo tExtraAwardInfo { get; set; }
        // 当前抽奖配置的所有道具spend-tickets转换选项
        public List<Gift2TicketCfg> vGift2TicketCfgs { get; set; }

        /// <summary>
        /// Ticket unit price for the current lottery, carried last at tag 5. It is separate from
        /// the state at tag 0, even though the two are declared next to each other.
        /// </summary>
        public int iTicketPrice
        {
            get { return _iTicketPrice; }
            set { _iTicketPrice = value; }
        }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(iState, 0);
        _os.Write(tAward, 1);
        _os.Write(tData, 2);
        _os.Write(tExtraAwardInfo, 3);
        _os.Write(vGift2TicketCfgs, 4);
        _os.Write(iTicketPrice, 5);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        // Each field is read with the false flag, which marks it as optional. The read order
        // follows tags 0 to 5, the same as WriteTo.
        iState = (int)_is.Read(iState, 0, false);
        tAward = (LotteryAwardInfo) _is.Read(tAward, 1, false);
        tData = (LotteryData) _is.Read(tData, 2, false);
        tExtraAwardInfo = (LotteryExtraAwardInfo) _is.Read(tExtraAwardInfo, 3, false);
        vGift2TicketCfgs = (List<Gift2TicketCfg>) _is.Read(vGift2TicketCfgs, 4, false);
        iTicketPrice = (int)_is.Read(iTicketPrice, 5, false);
    }

    public override void Display(System.Text.StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(iState, "iState");
        _ds.Display(tAward, "tAward");
        _ds.Display(tData, "tData");
        _ds.Display(tExtraAwardInfo, "tExtraAwardInfo");
        _ds.Display(vGift2TicketCfgs, "vGift2TicketCfgs");
        _ds.Display(iTicketPrice, "iTicketPrice");
    }

    }
}
