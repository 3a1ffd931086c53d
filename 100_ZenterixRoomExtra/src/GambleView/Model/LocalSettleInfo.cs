/*
 * Holds one settlement row for a bet. Index defaults to 1, and the two incomes are int while
 * MergeIncome is long.
 */
using System;

namespace Zenterix.RoomExtra.GambleView.Model
{
    /// <summary>
    /// 本地结算玩法认购信息
    /// </summary>
    internal class LocalSettleInfo
    {
        public int GambleId { get; set; }

        public int Index { get; set; } = 1;

        public int BetType { get; set; }

        public long GambleTime { get; set; }

        public int BetIncome { get; set; }

        public int BuyIncome { get; set; }

        public string WinnerNick { get; set; } = "";

        public long MergeIncome { get; set; }
    }
}
