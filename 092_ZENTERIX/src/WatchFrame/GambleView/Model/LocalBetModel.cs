/*
 * Carries one bet from ReqBet through the sequence request into the BetReq fields.
 */
namespace Zenterix.WatchFrame.GambleView.Model
{
    /// <summary>
    /// 本地下注model
    /// </summary>
    internal class LocalBetModel
    {
        public int BetAmount { get; set; }

        public int BetOdds { get; set; }

        public int UnitId { get; set; }

        public int BetType { get; set; }
    }
}
