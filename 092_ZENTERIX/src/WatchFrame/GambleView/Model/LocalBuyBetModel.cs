/*
 * Plain holder for a unit id, odds and a count; nothing here raises change notifications.
 */
namespace Zenterix.WatchFrame.GambleView.Model
{
    /// <summary>
    /// 下注model
    /// </summary>
    internal class LocalBuyBetModel
    {
        public int UnitId { get; set; }

        public int BetOdds { get; set; }

        public int BetCount { get; set; }
    }
}
