/*
 * Plain data for one navigation entry: ids, game, type, style, effect, a start and end time and
 * display strings. Only auto-properties, so despite ViewModelBase no change notifications are
 * raised.
 */
using BelvaTra.UI;

namespace Zenterix.HomePageEx2.Model
{
    public class NaviForceItem : ViewModelBase
    {
        public int iIndex { get; set; }
        public int iId { get; set; }
        public int iGameId { get; set; }
        public int iType { get; set; }
        public int iStyle { get; set; }
        public int iEffectType { get; set; }
        public long lStartTime { get; set; }
        public long lEndTime { get; set; }
        public string sName { get; set; } = "";
        public string sGameName { get; set; } = "";
        public string sIcon { get; set; } = "";
        public string sAction { get; set; } = "";
    }
}
