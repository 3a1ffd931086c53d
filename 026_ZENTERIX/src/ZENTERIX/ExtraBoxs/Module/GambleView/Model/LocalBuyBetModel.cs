/*
 * Plain holder of a unit id, odds and bet count that raises no change notifications.
 */
using BelvaTra.UI;

namespace Zenterix.ExtraBoxs.Module.GambleView.Model
{
    class LocalBuyBetModel
    {
        public int UnitId { get; set; }
        public int BetOdds { get; set; }
        public int BetCount { get; set; }
    }
}
