using BelvaTra.Dispatcher;
using BelvaTra.UILibrary.Helper;

namespace Zenterix.RoomExtra.GambleView.Model
{
    /// <summary>
    /// 发起竞猜信息
    /// </summary>
    internal class LocalBetModel
    {
        /// <summary>
        /// 押注数量
        /// </summary>
        public int BetAmount { get; set; }
        /// <summary>
        /// 竞猜选项赔率
        /// </summary>
        public int BetOdds { get; set; }
        /// <summary>
        /// 单位ID
        /// </summary>
        public int UnitId { get; set; }
        /// <summary>
        /// 下注类型
        /// </summary>
        public int BetType { get; set; }
    }
}
