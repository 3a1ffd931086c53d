/*
 * Carries a purchase request as three plain ints (unit id, odds and count), with no change
 * notification; it is visible only inside this assembly.
 */
using BelvaTra.Dispatcher;
using BelvaTra.UILibrary.Helper;

namespace Zenterix.RoomExtra.GambleView.Model
{
    internal class LocalBuyBetModel
    {
        /// <summary>
        /// 单位ID
        /// </summary>
        public int UnitId { get; set; }

        /// <summary>
        /// 购买赔率
        /// </summary>
        public int BetOdds { get; set; }

        /// <summary>
        /// 购买数量
        /// </summary>
        public int BetCount { get; set; }
    }
}
