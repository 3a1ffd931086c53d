/*
 * Carries one bet's arguments from ReqBet through the order-id request to the bet request.
 */
using BelvaTra.UI;

namespace Zenterix.ExtraBoxs.Module.GambleView.Model
{
    class LocalBetModel
    {
        public int BetAmount { get; set; }
        public int BetOdds { get; set; }
        public int UnitId { get; set; }
        public int BetType { get; set; } //下注类型
    }
}
