/*
 * Plain record of one settlement row, with incomes from bets, from follows and from the whole
 * pool, plus the viewer's own row index and nickname.
 */
using System;

namespace Zenterix.ExtraBoxs.Module.GambleView.Model
{
    class LocalSettleInfo
    {
        public int GambleId { get; set; }
        public int BetType { get; set; } //赛事类型

        public long GambleTime { get; set; }
        public int BetIncome { get; set; } //下注进账
        public int BuyIncome { get; set; } //跟单进账
        public long MergeIncome { get; set; } //总盘口

        public int Index { get; set; } = 1; //本人记录序号
        public string WinnerNick { get; set; } = "";//本人昵称
    }
}
